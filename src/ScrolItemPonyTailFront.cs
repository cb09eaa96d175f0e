/*
 * Scroll-list entry for a front ponytail hair model. SetData shows its thumbnail on the button,
 * and a click passes the model to Aplikacija.girlGlobal.SetHairPonyTailFront.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemPonyTailFront : ScrollItem<HairModelItem>
{

	public ScrolItemPonyTailFront()
	{

	}
	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHairPonyTailFront(data);
    }

	public override void SetData(object objData)
	{
		data = (HairModelItem)objData;

		// A null button means setup has not run, so Start is called before the sprite lines below
		// use button.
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

		if (data.price == 0 || GlobalVariables.isUnlockAll)
		{
			button.transform.Find("Lock").gameObject.SetActive(false);

		}
	}
}
