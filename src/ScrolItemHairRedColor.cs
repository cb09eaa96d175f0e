/*
 * Swatch entry. SetData shows the ColorID as a plain colored button, and a click sends it to
 * Aplikacija.girlGlobal.SetHairRedColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemHairRedColor : ScrollItem<ColorID>
{

	public ScrolItemHairRedColor()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHairRedColor(data);
    }

	public override void SetData(object objData)
	{
		data = (ColorID)objData;

		if (button == null)
		{
			Start();
		}
		button.GetComponent<Image>().color = data.color;

		// Clearing the text and disabling Thumb leaves only the tinted background, so the color
		// itself is the label.
		button.GetComponentInChildren<Text>().text = string.Empty;
		button.transform.Find("Thumb").GetComponent<Image>().enabled = false;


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
