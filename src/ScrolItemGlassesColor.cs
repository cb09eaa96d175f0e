/*
 * Swatch entry for one frame ColorID. SetData paints the button in that color, and a click passes
 * the ColorID to Aplikacija.girlGlobal.SetGlassesFrameColor.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrolItemGlassesColor : ScrollItem<ColorID>
{

	public ScrolItemGlassesColor()
	{

	}

	public void Start()
	{
		base.Start();
	}

	public override void OnClick()
	{
        Aplikacija.girlGlobal.SetGlassesFrameColor(data);
    }

	public override void SetData(object objData)
	{
		data = (ColorID)objData;

		if (button == null)
		{
			Start();
		}
		button.GetComponent<Image>().color = data.color;

		// The label text is cleared and the Thumb image turned off, so the button shows only the
		// color.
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
