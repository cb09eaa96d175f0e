/*
 * Localizes the main menu's load, login and purchase labels: SetList registers each Text with the
 * base, and OnLanguageChange copies the current LanguageManager strings into them. The login label
 * shows logInStatus, so it reads as login or logout depending on the current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_MainMenu : LanguageBase
{

	public Text load, logIn;
	public Button btnLogIn;
	public Image imgLogIn, imgLogOut;
	public Text unlockAll, removeAds, restore;

	#region implemented abstract members of LanguageBase
	protected override void SetList ()
	{
		Inicijalizacija ();
		Debug.Log ("Awake");
		listTextStructura.Add (new TextSturuktua (load));
		listTextStructura.Add (new TextSturuktua (logIn));
		listTextStructura.Add (new TextSturuktua (unlockAll));
		listTextStructura.Add (new TextSturuktua (removeAds));
		listTextStructura.Add (new TextSturuktua (restore));
	}

	public override void OnLanguageChange ()
	{
		SetFont ();
		load.text = LanguageManager.load;
		logIn.text = LanguageManager.logInStatus;
		unlockAll.text = LanguageManager.unlockAll;
		removeAds.text = LanguageManager.removeAds;
		restore.text = LanguageManager.restore;
	}

	#endregion
}
