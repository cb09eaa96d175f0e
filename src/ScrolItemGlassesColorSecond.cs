/*
 * Colour swatch entry. Its click sends the ColorID to Aplikacija.girlGlobal.SetGlassesGlassColor,
 * and SetData tints the button with data.color.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemGlassesColorSecond : ScrollItem<ColorID>
{

	public ScrolItemGlassesColorSecond()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetGlassesGlassColor(data);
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

		// Lock is hidden only when the price is 0 or isUnlockAll is set. In any other case Lock
		// keeps the state it already had.
		if (data.price == 0 || GlobalVariables.isUnlockAll)
		{
			button.transform.Find("Lock").gameObject.SetActive(false);

		}
	}


}
