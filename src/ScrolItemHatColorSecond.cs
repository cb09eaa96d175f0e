/*
 * Swatch entry for the second hat color. SetData tints the button with the ColorID, and a click
 * sends it to Aplikacija.girlGlobal.SetHatSecondColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolItemHatColorSecond : ScrollItem<ColorID>
{

	public ScrolItemHatColorSecond()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHatSecondColor(data);
    }

	public override void SetData(object objData)
	{
		data = (ColorID)objData;

		// Start is run early when button is null, since the tinting below needs button in place.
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

		if (data.price == 0 || GlobalVariables.isUnlockAll)
		{
			button.transform.Find("Lock").gameObject.SetActive(false);

		}
	}


}
