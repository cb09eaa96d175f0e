/*
 * Swatch entry for a hair ColorID. SetData tints the button with that color, clears its label,
 * hides its thumbnail and refreshes the lock.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrolItemHairColor : ScrollItem<ColorID>
{

	public ScrolItemHairColor()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
	}

	public override void SetData(object objData)
	{
		data = (ColorID)objData;

		if (button == null)
		{
			Start();
		}
		button.GetComponent<Image>().color = data.color;

		button.GetComponentInChildren<Text>().text = string.Empty;
		button.transform.Find("Thumb").GetComponent<Image>().enabled = false;


		RefreshUnlockItemData();
	}

	public override void OnLanguageChange()
	{

	}

	public override void RefreshUnlockItemData()
	{

		// With a price of 0 or isUnlockAll set, the Lock child is deactivated. A priced item keeps
		// whatever Lock state it had.
		if (data.price == 0 || GlobalVariables.isUnlockAll)
		{
			button.transform.Find("Lock").gameObject.SetActive(false);

		}
	}

}
