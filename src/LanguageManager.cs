/*
 * Keeps every translated UI string in static fields, loads them from a per-language XML resource
 * and pushes them to the registered menus. Start reads the saved language code.
 * setChangeLanguageSceneMenu then stores that code, calls RefreshTexts to overwrite the statics by
 * element position, and tells each menu's LanguageBase to redraw. The object survives scene loads
 * and reruns Start whenever scene 0 loads. A duplicate created by that scene passes its menu array
 * over and destroys itself. GetFont swaps in a fallback or Korean font for codes listed in
 * badLanguages or badLanguages2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Linq;
using System.Linq;
using System.IO;
using System;
using ArabicSupport;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{
	/// <summary>
	/// Language code used both as the saved preference and as the resource suffix: "_eng" loads
	/// XML/Language/Language_eng.
	/// </summary>
	public static string chosenLanguage = "_eng";

	/// <summary>
	/// Codes that get fallBackFont. GetFont matches them by substring, so "_ru" counts as listed
	/// because it appears inside this string.
	/// </summary>
	public static string badLanguages="_srb_ru_zh_jp_el_ar_pl_tr";
	/// <summary>
	/// Codes that get koreanFont, checked only when badLanguages has no match.
	/// </summary>
	public static string badLanguages2="_ko";
	public Font regularFont,fallBackFont,koreanFont;
	//Main Menu
	public static string load="Load";


	//Menu Options
	public static string soundOn="SOUND ON";
	public static string soundOff="SOUND OFF";
	public static string languages="LANGUAGES";
	public static string rate="RATE";
	public static string logIn="LOG IN";
	public static string logOut="LOG OUT";
	public static string back="BACK";
	/// <summary>
	/// Starts out as the login text. RefreshTexts keeps it pointing at either the login or the
	/// logout text across language changes.
	/// </summary>
	public static string logInStatus = logIn;

	//Menu Load
	public static string loadItem="LOAD";
	public static string delete="DELETE";
	public static string exit="EXIT";


	//Menu File Customize e

	public static string chooseColor="CHOOSE COLOR";
	public static string change="CHANGE";
	public static string place="PLACE";
	public static string footer2="EDIT PARTS OF THE SHOE";

	public static string copy="COPY";
	public static string undo="Undo";
	public static string reset="Reset";
	public static string resetAll="Reset All";
	public static string zoom="Zoom out";

	//Main Share
	public static string share="SHARE";
	public static string save="SAVE";
	public static string mainMenu="MAIN MENU";

	public static string footer4="SHARE YOUR DESIGN WITH FRIENDS";


	//DataPopUpText
	public static DataPopUpText[] listPopUpText;
	//End of DataPopUpTex


	//Pop Up Share
	public static string shareText="Share text";
	public static string btnShare="Share";
	public static string btnClose="Close";

	//Daily Reward
	public static string watchVideo="WATCH VIDEO";
	public static string downloadInstall="DOWNLOAD/INSTALL";
	public static string shareInApp="SHARE";
	public static string visitPage="VISIT PAGE";
	public static string unlockAll="UNLOCK ALL";
	public static string removeAds="REMOVE ADS";
	public static string restore="RESTORE";
	public static string dailyAwards="DAILY AWARDS";
	//Privacy
	public static string info="INFO";
	public static string day="DAY";



	public static string loginSuccesufull="Login successfull";
	public static string loginError="Login Error";
	public static string postImage="Image Posted!";
	public  static string postError="Post Error!";
	public static string noVideoAvailable="No Video Available!";
	public static string noMoreMoney="No more money!";

	public  static Dictionary<string, string> dicDugmeJezik;
	public  static Dictionary<string, string> dicJezikDugme;
	public static bool hasWhiteSpaces=true;

	/// <summary>
	/// Menu objects that must each carry a LanguageBase component, since setChangeLanguageSceneMenu
	/// calls OnLanguageChange on every one.
	/// </summary>
	public GameObject[] arrAllMeniWithLanguage;
	public static bool languageActive=false;

	Vector3 scaleSave;

	/// <summary>
	/// Found lazily with FindObjectOfType on first access and cached in the static field. It stays
	/// null, and is searched for again on the next access, while no LanguageManager exists in the
	/// loaded scenes.
	/// </summary>
	public static LanguageManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(LanguageManager)) as LanguageManager;
			}
			return instance;
		}
	}
	static LanguageManager instance;

	void Awake(){
		
		// Keeps this object across scene loads, which is why OnLevelWasLoaded has to rerun Start.
		DontDestroyOnLoad (gameObject);

		// A duplicate surviving a scene reload destroys itself, which keeps the first instance. It
		// hands its menus, those of the scene just loaded, to the first one.
		if (FindObjectsOfType (this.GetType()).Length > 1) {
			// The loop includes this duplicate itself, so every manager, the first one too, ends
			// up with this scene's menu array.
			foreach (LanguageManager manager in FindObjectsOfType (this.GetType())) {
				manager.arrAllMeniWithLanguage = arrAllMeniWithLanguage;
			}
			// Destroy takes effect at the end of the frame and no return follows, so the lines
			// below still run and rebuild listPopUpText with default texts.
			Destroy (gameObject);
		}

		//Pop Up Share
		listPopUpText = new DataPopUpText[] {
			new DataPopUpText ("Reset design","Da li zelite da uklonite dizajn sa nokta?","Yes","No"),
			new DataPopUpText ("ResetAll design","Da li zelite da uklonite dizajn sa cele sake?","Yes","No"),
			new DataPopUpText ("Delete save","Da li zelite da obrisete save?","Yes","No")
		};
		//End Of Pop Up Share

	}

	// Use this for initialization
	void Start ()
	{
		// Falls back to "_eng" when no language was ever saved, then applies the code, which also
		// saves the key.
		if (PlayerPrefs.HasKey ("choosenLanguage")) {
			chosenLanguage=PlayerPrefs.GetString ("choosenLanguage");
		}
		else {
			chosenLanguage="_eng";
		}
		setChangeLanguageSceneMenu(chosenLanguage);

	}

	/// <summary>
	/// Start is not called again on a surviving object, so loading scene 0 reapplies the language
	/// to the menus handed over by the duplicate.
	/// </summary>
	void OnLevelWasLoaded(int level){
		if (level==0) {
			Start ();
		}
	}

	/// <summary>
	/// RefreshTexts must run before the menu loop so that each OnLanguageChange reads the new
	/// strings. An array element without a LanguageBase makes GetComponent return null and stops
	/// the loop with an exception.
	/// </summary>
	public  void setChangeLanguageSceneMenu(string name){
		// Saved under "choosenLanguage", the same key that Start reads.
		PlayerPrefs.SetString ("choosenLanguage", name);
		PlayerPrefs.Save ();
		chosenLanguage = name;
		RefreshTexts ();


		for (int i = 0; i <arrAllMeniWithLanguage.Length; i++) {
			arrAllMeniWithLanguage [i].GetComponent<LanguageBase> ().OnLanguageChange ();

		}



	}
	/// <summary>
	/// Reads the chosen language's XML and assigns the root's child elements to the statics by
	/// position, so the order in the XML must match the indexes used here. A missing resource
	/// returns early and leaves every text unchanged.
	/// </summary>
	public static void RefreshTexts(){
		TextAsset textAsset = (TextAsset)Resources.Load ("XML/Language/Language"+chosenLanguage);

		if (textAsset==null) {
			return;
		}


		XElement xmlElement= XElement.Parse(textAsset.ToString ());


		// Elements 0 and 2 are never read.
		IEnumerable<XElement> mojXml = xmlElement.Elements ();

		// Captured before logIn is overwritten. If the status showed the old login text, it
		// becomes the new login text; otherwise it becomes the new logout text.
		bool loginLang=(logInStatus==logIn);


		// A file with fewer than 53 elements makes ElementAt throw partway through. Fields already
		// assigned keep their new values, later ones and logInStatus keep their old ones, and only
		// a log line is written.
		try{

			//Main Menu
			load = mojXml.ElementAt(1).Value;

			//Options Menu
			soundOn = mojXml.ElementAt(3).Value;
			soundOff = mojXml.ElementAt(4).Value;
			languages = mojXml.ElementAt(5).Value;
			rate = mojXml.ElementAt(6).Value;
			logIn = mojXml.ElementAt(7).Value;
			logOut = mojXml.ElementAt(8).Value;
			back = mojXml.ElementAt(9).Value;

			//Load
			loadItem = mojXml.ElementAt(10).Value;
			delete = mojXml.ElementAt(11).Value;
			exit = mojXml.ElementAt(12).Value;

			//File Customize

			chooseColor = mojXml.ElementAt(13).Value;
			change = mojXml.ElementAt(14).Value;
			place = mojXml.ElementAt(15).Value;
			footer2 = mojXml.ElementAt(16).Value;

			copy = mojXml.ElementAt(17).Value;
			undo = mojXml.ElementAt(18).Value;
			reset = mojXml.ElementAt(19).Value;
			resetAll = mojXml.ElementAt(20).Value;
			zoom = mojXml.ElementAt(21).Value;

			//Main Share
			share = mojXml.ElementAt(22).Value;
			save = mojXml.ElementAt(23).Value;
			mainMenu = mojXml.ElementAt(24).Value;
			footer4 = mojXml.ElementAt(25).Value;



			//Pop Up Share
			listPopUpText[0].naslov=mojXml.ElementAt(26).Value;
			listPopUpText[0].pitanje=mojXml.ElementAt(27).Value;
			listPopUpText[0].buttonYes=mojXml.ElementAt(28).Value;
			listPopUpText[0].buttonNo=mojXml.ElementAt(29).Value;
			listPopUpText[1].naslov=mojXml.ElementAt(30).Value;
			listPopUpText[1].pitanje=mojXml.ElementAt(31).Value;
			// Pop-ups 1 and 2 reuse the yes and no labels from elements 28 and 29.
			listPopUpText[1].buttonYes=mojXml.ElementAt(28).Value;
			listPopUpText[1].buttonNo=mojXml.ElementAt(29).Value;
			listPopUpText[2].naslov=mojXml.ElementAt(32).Value;
			listPopUpText[2].pitanje=mojXml.ElementAt(33).Value;
			listPopUpText[2].buttonYes=mojXml.ElementAt(28).Value;
			listPopUpText[2].buttonNo=mojXml.ElementAt(29).Value;

			//End Of Pop Up Share

			//Pop Up Share
			shareText=mojXml.ElementAt(34).Value;
			btnShare=mojXml.ElementAt(35).Value;
			btnClose=mojXml.ElementAt(36).Value;
			//End Of Pop Up Share

			//Daily Rewards
			watchVideo=mojXml.ElementAt(37).Value;
			downloadInstall=mojXml.ElementAt(38).Value;
			shareInApp=mojXml.ElementAt(39).Value;
			visitPage=mojXml.ElementAt(40).Value;
			unlockAll=mojXml.ElementAt(41).Value;
			removeAds=mojXml.ElementAt(42).Value;
			restore=mojXml.ElementAt(43).Value;
			dailyAwards=mojXml.ElementAt(44).Value;
			//End Of Daily Rewards

			//Privacy
			info=mojXml.ElementAt(45).Value;
			day=mojXml.ElementAt(46).Value;

			//End of Privacy

			loginSuccesufull = mojXml.ElementAt(47).Value;
			loginError = mojXml.ElementAt(48).Value;
			postImage = mojXml.ElementAt(49).Value;
			postError = mojXml.ElementAt(50).Value;

			noVideoAvailable=mojXml.ElementAt(51).Value;
			noMoreMoney=mojXml.ElementAt(52).Value;
			// Worked case: a status of "LOG IN" that equals logIn before the refresh gives
			// loginLang true, so the status becomes the new language's login text.
			logInStatus=(loginLang)?logIn:logOut;
		}catch{
			Debug.Log ("Error XML parssing....");
		}

		// Arabic strings are passed through ArabicFixer.Fix once per refresh. This branch runs
		// whether or not the parsing above completed.
		if (chosenLanguage=="_ar") {
			
			Debug.Log ("RadimoFiksaciju Arapskog");

			load=ArabicFixer.Fix (load,false,false);

			soundOn=ArabicFixer.Fix (soundOn,false,false);
			soundOff=ArabicFixer.Fix (soundOff,false,false);
			languages=ArabicFixer.Fix (languages,false,false);
			rate=ArabicFixer.Fix (rate,false,false);
			logIn=ArabicFixer.Fix (logIn,false,false);
			logOut=ArabicFixer.Fix (logOut,false,false);
			back=ArabicFixer.Fix (back,false,false);

			loadItem=ArabicFixer.Fix (loadItem,false,false);
			delete=ArabicFixer.Fix (delete,false,false);
			exit=ArabicFixer.Fix (exit,false,false);

			chooseColor=ArabicFixer.Fix (chooseColor,false,false);
			change=ArabicFixer.Fix (change,false,false);
			place=ArabicFixer.Fix (place,false,false);
			footer2=ArabicFixer.Fix (footer2,false,false);

			copy=ArabicFixer.Fix (copy,false,false);
			undo=ArabicFixer.Fix (undo,false,false);
			reset=ArabicFixer.Fix (reset,false,false);
			resetAll=ArabicFixer.Fix (resetAll,false,false);
			zoom=ArabicFixer.Fix (zoom,false,false);

			share=ArabicFixer.Fix (share,false,false);
			save=ArabicFixer.Fix (save,false,false);
			mainMenu=ArabicFixer.Fix (mainMenu,false,false);
			footer4=ArabicFixer.Fix (footer4,false,false);


			//Pop Up Share
			listPopUpText[0].naslov=ArabicFixer.Fix (listPopUpText[0].naslov,false,false);
			listPopUpText[0].pitanje=ArabicFixer.Fix (listPopUpText[0].pitanje,false,false);
			listPopUpText[0].buttonNo=ArabicFixer.Fix (listPopUpText[0].buttonNo,false,false);
			listPopUpText[0].buttonYes=ArabicFixer.Fix (listPopUpText[0].buttonYes,false,false);


			listPopUpText[1].naslov=ArabicFixer.Fix (listPopUpText[1].naslov,false,false);
			listPopUpText[1].pitanje=ArabicFixer.Fix (listPopUpText[1].pitanje,false,false);
			listPopUpText[1].buttonNo=ArabicFixer.Fix (listPopUpText[1].buttonNo,false,false);
			listPopUpText[1].buttonYes=ArabicFixer.Fix (listPopUpText[1].buttonYes,false,false);


			listPopUpText[2].naslov=ArabicFixer.Fix (listPopUpText[2].naslov,false,false);
			listPopUpText[2].pitanje=ArabicFixer.Fix (listPopUpText[2].pitanje,false,false);
			listPopUpText[2].buttonNo=ArabicFixer.Fix (listPopUpText[2].buttonNo,false,false);
			listPopUpText[2].buttonYes=ArabicFixer.Fix (listPopUpText[2].buttonYes,false,false);
			//End Of Pop Up Share

			//Pop Up Share
			shareText=ArabicFixer.Fix (shareText,false,false);
			btnShare=ArabicFixer.Fix (btnShare,false,false);
			btnClose=ArabicFixer.Fix (btnClose,false,false);
			//End Of Pop Up Share

			watchVideo=ArabicFixer.Fix (watchVideo,false,false);
			downloadInstall=ArabicFixer.Fix (downloadInstall,false,false);
			shareInApp=ArabicFixer.Fix (shareInApp,false,false);
			visitPage=ArabicFixer.Fix (visitPage,false,false);
			unlockAll=ArabicFixer.Fix (unlockAll,false,false);
			removeAds=ArabicFixer.Fix (removeAds,false,false);
			restore=ArabicFixer.Fix (restore,false,false);
			dailyAwards=ArabicFixer.Fix (dailyAwards,false,false);

			info=ArabicFixer.Fix (info,false,false);
			day=ArabicFixer.Fix (day,false,false);

			loginSuccesufull = ArabicFixer.Fix (loginSuccesufull,false, false);
			loginError = ArabicFixer.Fix (loginError,false, false);
			postImage = ArabicFixer.Fix (postImage,false, false);
			postError = ArabicFixer.Fix (postError,false, false);

			noVideoAvailable=ArabicFixer.Fix (noVideoAvailable, false, false);
			noMoreMoney=ArabicFixer.Fix (noMoreMoney,false,false);

			// logInStatus is fixed on its own because it was assigned the still unfixed logIn or
			// logOut above.
			logInStatus=ArabicFixer.Fix (logInStatus,false,false);

		}

	}
	/// <summary>
	/// Returns the given font unless the current code is listed. For example, "_ar" is in
	/// badLanguages and gets fallBackFont, "_ko" is only in badLanguages2 and gets koreanFont, and
	/// "_eng" is in neither and keeps myFont.
	/// </summary>
	public Font GetFont(Font myFont){
		Font myFontSend=myFont;
		if (badLanguages.Contains (chosenLanguage)) {
			myFontSend=fallBackFont;
		}
		else if (badLanguages2.Contains (chosenLanguage)) {
			myFontSend=koreanFont;
		}
		return myFontSend;
	}
}
