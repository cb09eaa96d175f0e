/*
 * Scroll-list entry for a short hair model. SetData shows its thumbnail on the button, and a click
 * passes the model to Aplikacija.girlGlobal.SetHairShort.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemShort : ScrollItem<HairModelItem>
{

	public ScrolItemShort()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHairShort(data);
    }

	public override void SetData(object objData)
	{
		data = (HairModelItem)objData;

		if (button == null)
		{
			Start(); 
		}

		// The parent's ScrollManager supplies the shared background sprite, and the line throws if
		// the parent has no ScrollManager.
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
