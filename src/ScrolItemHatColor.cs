/*
 * Swatch entry for the main hat color. SetData tints the button with the ColorID, and a click
 * sends it to Aplikacija.girlGlobal.SetHatColor.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrolItemHatColor : ScrollItem<ColorID>
{

	public ScrolItemHatColor()
	{

	}

	public void Start()
	{
		base.Start();
	}


	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHatColor(data);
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

		// Lock goes away only for free items or under isUnlockAll. Otherwise this method leaves
		// Lock untouched.
		if (data.price == 0 || GlobalVariables.isUnlockAll)
		{
			button.transform.Find("Lock").gameObject.SetActive(false);

		}
	}

}
