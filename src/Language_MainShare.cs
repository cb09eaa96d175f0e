/*
 * Localizes the share screen. SetList registers the share, save and main menu Texts with the base,
 * and OnLanguageChange writes LanguageManager's matching strings into them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_MainShare : LanguageBase
{
	public Text share,save,mainMenu;
	#region implemented abstract members of LanguageBase

	protected override void SetList ()
	{
		Inicijalizacija ();
		listTextStructura.Add (new TextSturuktua (share));
		listTextStructura.Add (new TextSturuktua (save));
		listTextStructura.Add (new TextSturuktua (mainMenu));

	}

	public override void OnLanguageChange ()
	{
		SetFont ();
		share.text=LanguageManager.share;
		save.text=LanguageManager.save;
		mainMenu.text=LanguageManager.mainMenu;
	}
	#endregion
}
