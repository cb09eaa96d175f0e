/*
 * Scroll-list entry for a ponytail hair model. SetData shows its thumbnail on the button, and a
 * click passes the model to Aplikacija.girlGlobal.SetHairPonyTail.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemPonyTail : ScrollItem<HairModelItem>
{

	public ScrolItemPonyTail()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHairPonyTail(data);
    }

	public override void SetData(object objData)
	{
		data = (HairModelItem)objData;

		if (button == null)
		{
			Start(); 
		}
		button.GetComponent<Image>().sprite = transform.parent.GetComponent<ScrollManager>().spriteModel;
		button.transform.Find("Thumb").GetComponent<Image>().sprite = GlobalVariables.GetSpriteThumb(data.name);
		RefreshUnlockItemData();
	}

	public override void OnLanguageChange()
	{

	}

	public override void RefreshUnlockItemData()
	{

		// Only a price of 0 or isUnlockAll deactivates Lock here. Nothing in this method shows
		// Lock again.
		if (data.price == 0 || GlobalVariables.isUnlockAll)
		{
			button.transform.Find("Lock").gameObject.SetActive(false);
		}
	}
}
