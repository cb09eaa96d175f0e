/*
 * Registers the share button's Text and, on a language change, sets it to
 * LanguageManager.btnShare.
 */
using UnityEngine;
using UnityEngine.UI;
public class Language_PopUpShare : LanguageBase

{
	public Text btnShare;

	protected override void SetList ()
	{
		Inicijalizacija ();
		listTextStructura.Add (new TextSturuktua (btnShare));
	}

	public override void OnLanguageChange ()
	{
		SetFont ();
		btnShare.text = LanguageManager.btnShare;
	}

		
}
