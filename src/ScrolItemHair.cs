/*
 * Scroll-list entry that keeps one HairItem. SetData only stores the item and runs Start if button
 * is missing. No button visuals are set here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemHair : ScrollItem<HairItem>
{

	public ScrolItemHair()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Debug.LogError("Klikno na Item iz ScrolItemHair");
	}

	public override void SetData(object objData)
	{
		data = (HairItem)objData;

		if (button == null)
		{
			Start();
		}

		RefreshUnlockItemData();
	}

	public override void OnLanguageChange()
	{

	}

	public override void RefreshUnlockItemData()
	{
	}
}
