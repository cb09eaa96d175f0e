/*
 * Scroll-list entry for a front pony-bun hair model. SetData shows its thumbnail on the button,
 * and a click passes the model to Aplikacija.girlGlobal.SetHairPonyBunFront.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemPonyBunFront : ScrollItem<HairModelItem>
{

	public ScrolItemPonyBunFront()
	{

	}

	public void Start()
	{
		base.Start();
	}


	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHairPonyBunFront(data);
    }

	public override void SetData(object objData)
	{
		data = (HairModelItem)objData;

		if (button == null)
		{
			Start(); 
		}
		button.GetComponent<Image>().sprite = transform.parent.GetComponent<ScrollManager>().spriteModel;
		// The thumbnail comes from GlobalVariables.GetSpriteThumb keyed by data.name, and is
		// placed on the button's Thumb child.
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
