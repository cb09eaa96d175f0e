/*
 * Localizes the load menu. SetList registers the exit Text with the base; on a language change
 * that Text gets the back string and the scroll's refreshLaguage flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_Load : LanguageBase
{
	public Text  exit;
	public GameObject scroll;

	#region implemented abstract members of LanguageBase

	protected override void SetList ()
	{
		Inicijalizacija ();
		listTextStructura.Add (new TextSturuktua (exit));


	}

	public override void OnLanguageChange ()
	{
		SetFont ();
		exit.text=LanguageManager.back;
		scroll.GetComponent<Scroll> ().refreshLaguage = true;
	}

	#endregion
}
