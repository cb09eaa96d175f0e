/*
 * Scroll-list entry for a pony-bun hair model. SetData shows its thumbnail on the button, and a
 * click passes the model to Aplikacija.girlGlobal.SetHairPonyBun.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemPonyBun : ScrollItem<HairModelItem>
{

	public ScrolItemPonyBun()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHairPonyBun(data);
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

		// A free item or isUnlockAll hides Lock. For any other item, Lock keeps whatever state it
		// already had.
		if (data.price == 0 || GlobalVariables.isUnlockAll)
		{
			button.transform.Find("Lock").gameObject.SetActive(false);

		}
	}


}
