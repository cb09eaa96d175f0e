/*
 * Registers the question Text of the PopUpInfo on the same object with the base. A language change
 * only calls SetFont, because ShowAlert supplies the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_PopUpAlert : LanguageBase
{

	#region implemented abstract members of LanguageBase

	protected override void SetList ()
	{
		Inicijalizacija ();
		PopUpInfo popUpInfo = GetComponent<PopUpInfo> ();
		listTextStructura.Add (new TextSturuktua (popUpInfo.textPitanje));
	}

	public override void OnLanguageChange ()
	{
		SetFont ();
	}

	#endregion
}
