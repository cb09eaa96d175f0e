/*
 * Scroll-list entry for one HatItem. The button gets the parent ScrollManager's spriteModel plus a
 * thumbnail found by the hat's name, and a click calls SetHat.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemHat : ScrollItem<HatItem>
{

	public ScrolItemHat()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHat(data);
    }

	public override void SetData(object objData)
	{
		data = (HatItem)objData;

		if (button == null)
		{
			Start(); 
		}

		// transform.parent must carry a ScrollManager, or reading spriteModel here throws.
		button.GetComponent<Image>().sprite = transform.parent.GetComponent<ScrollManager>().spriteModel;
		button.transform.Find("Thumb").GetComponent<Image>().sprite = GlobalVariables.GetSpriteThumb(data.name);
		RefreshUnlockItemData();
	}

	public override void OnLanguageChange()
	{

	}

	public override void RefreshUnlockItemData()
	{

		if (data.price == 0 || GlobalVariables.isUnlockAll)
		{
			button.transform.Find("Lock").gameObject.SetActive(false);

		}
	}


}
