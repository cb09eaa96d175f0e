/*
 * Localizes the options menu's languages, rate and login labels. The login label takes logInStatus
 * rather than logIn, so it shows the login or logout text according to the current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_Options : LanguageBase
{
	public Text languages,rate,logIn;
	public Button btnLogIn;

	#region implemented abstract members of LanguageBase

	protected override void SetList ()
	{
		Inicijalizacija ();
		listTextStructura.Add (new TextSturuktua (languages));
		listTextStructura.Add (new TextSturuktua (rate));
		listTextStructura.Add (new TextSturuktua (logIn));

	}

	public override void OnLanguageChange ()
	{

		SetFont ();
		languages.text = LanguageManager.languages;
		rate.text = LanguageManager.rate;

		logIn.text = LanguageManager.logInStatus;
	}

	#endregion
}
