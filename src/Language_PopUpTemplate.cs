/*
 * Registers no Texts of its own, and a language change only calls SetFont.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_PopUpTemplate : LanguageBase
{

	#region implemented abstract members of LanguageBase

	protected override void SetList()
	{
		Inicijalizacija ();
	}

	public override void OnLanguageChange()
	{
		SetFont ();
	}

	#endregion
}
