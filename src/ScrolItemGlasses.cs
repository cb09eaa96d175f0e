/*
 * Scroll-list entry holding one GlassesItem. SetData shows the item's thumbnail on a button, and a
 * click passes the item to Aplikacija.girlGlobal.SetGlasses.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemGlasses : ScrollItem<GlassesItem>
{

	public ScrolItemGlasses()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetGlasses(data);
    }



	public override void SetData(object objData)
	{
		data = (GlassesItem)objData;

		// When button is still null, Start runs here first, because every line below uses button.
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
