/*
 * Swatch entry. SetData shows the ColorID as a plain colored button, and a click sends it to
 * Aplikacija.girlGlobal.SetHairMainColor.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrolItemHairMainColor : ScrollItem<ColorID>
{

	public ScrolItemHairMainColor()
	{

	}

	public void Start()
	{
		base.Start();
	}


	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetHairMainColor(data);
    }

	public override void SetData(object objData)
	{
		data = (ColorID)objData;

		// A null button means setup has not run yet, so Start is called here before button is used
		// below.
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
