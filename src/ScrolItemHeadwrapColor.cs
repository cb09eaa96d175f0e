/*
 * Swatch entry for the main headwrap color. SetData tints the button with the ColorID, and a click
 * sends it to Aplikacija.girlGlobal.SetHeadwrapMainColor.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrolItemHeadwrapColor : ScrollItem<ColorID>
{

	public ScrolItemHeadwrapColor()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHeadwrapMainColor(data);
    }

	public override void SetData(object objData)
	{
		data = (ColorID)objData;

		if (button == null)
		{
			Start();
		}
		button.GetComponent<Image>().color = data.color;

		// The label is emptied and Thumb is disabled, so only the tinted background remains
		// visible.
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
