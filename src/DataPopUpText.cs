/*
 * Holds one pop-up's four texts, which LanguageManager fills with defaults and then overwrites
 * from the language XML on each refresh.
 */
using UnityEngine;

public class DataPopUpText {


	public string naslov;
	public string pitanje;
	public string buttonNo;
	public string buttonYes;

	public DataPopUpText (string naslov_C,string pitanje_C,string buttonNo_C,string buttonYes_C)
	{
		this.naslov=naslov_C;
		this.pitanje=pitanje_C;
		this.buttonNo=buttonNo_C;
		this.buttonYes=buttonYes_C;

	}





}
