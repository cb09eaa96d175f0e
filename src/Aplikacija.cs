/*
 * Central scene controller for the character editor, reached through the cached Instance property.
 * It holds the editor's button references and keeps their visibility and selection markers in step
 * with girl.girlData. Most groups follow a reset-then-set pattern: every button's child-0 Image is
 * disabled, then the chosen one is enabled. It also sets the makeup color tags, shows or hides the
 * purchase buttons from PlayerPrefs keys, and swaps the background texture, unloading unused
 * assets a frame later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Aplikacija : MonoBehaviour
{
	//data
	public Girl girl;
	/// <summary>
	/// Static copy of the girl field, assigned in Awake so code without a scene reference can reach
	/// the character.
	/// </summary>
	public static Girl girlGlobal;



	//define
	public string rateUrlGooglePlay;
	public string rateUrlAppStore;

	public Sprite editColorClear;
	public Sprite nullThumb;

	//menu manager
	public MenuManager menuManager;

	//singleton
	static private Aplikacija instance;

	
	//tip buttons
	public Button btnA;
	public Button btnB;
	public Button btnC;
	public Button btnD;
	public Button btnP;

	//animations
	public Animator animSideTipButtonHolder;

	//vertex buttons
	public Button btnVertexVertical;
	public Button btnVertexHorizontal;
	public Button btnVertexColNum1;
	public Button btnVertexColNum2;
	public Button btnVertexColNum3;

	//Hair
	public Button btnHairColMain;
	public Button btnHairColRed;
	public Button btnHairColBlue;

	//hat
	public Button[] hatButtons;
	public Button btnHatColMain;
	public Button btnHatColSecond;
	public Button btnGlassesColFrame;
	public Button btnGlassesColGlass;
	public Button btnHeadwrapColMain;
	public Button btnHeadwrapColSecond;

	//skin
	public Slider skinSlider;
	public Button[] skinButtons;

	public Button btnMirror;
	public Button btnCopy;
	public Button btnZoomOut;
	public Button[] hairButtons;
	public Button[] frontButtons;

	public Button[] modeButtons;
	//make up
	public Image tagPowder;
	public Image tagLipstick;
	public Image tagEyeshadow;
	public Image tagEyeliner;

	//options
	public Button btnUnlockAll;
	public GameObject holdeUnlockAll;
	public Button btnRemoveAds;
	public Button btnRestore;
	public Text txtUnlockAll;

	//ItemScroll
	public Scroll[] listScrollToRefresh;
	//Background
	public GameObject background;

	public Aplikacija(){}

	/// <summary>
	/// Publishes girl statically, reads the shop items through Parser, then puts every button group
	/// in its unselected state and hides the tip, vertex and purchase buttons.
	/// </summary>
	void Awake(){
		girlGlobal = girl;
		Parser.ReadXMLShopItems ();

		ResetSkinButtons ();
		ResetHeadButtons ();
		ResetModeButtons ();
		ResetHatButtons ();

		DisableTipButtonAll ();
		DisableVertexButtonAll ();

		ShowiOSButton(false);

		GlobalVariables.isUnlockAll = true;
	}
	/// <summary>
	/// Looks up the scene's Aplikacija on first access and caches it; Awake never assigns instance,
	/// and the getter returns null while none exists.
	/// </summary>
	public static Aplikacija Instance{
		get{ 
			if (instance == null)
				instance = FindObjectOfType (typeof(Aplikacija)) as Aplikacija;
			
			return instance;
		}
	}

	//tip buttons
	public void DisableTipButtonAll(){
		btnA.gameObject.SetActive (false);
		btnB.gameObject.SetActive (false);
		btnC.gameObject.SetActive (false);
		btnD.gameObject.SetActive (false);
		btnP.gameObject.SetActive (false);
	}

	/// <summary>
	/// Hides all tip buttons, then shows one per letter when tip has more than one letter, e.g.
	/// "ABP" shows A, B and P and replays the holder's open animation; an empty or single-letter
	/// tip leaves all hidden and stops that animation.
	/// </summary>
	public void SetTipButtonAll(string tip){
		DisableTipButtonAll ();
		if (tip.Length > 1) {
			for (int i = 0; i< tip.Length && tip.Length>1 ; i++) {
				string t = tip [i].ToString ();
				SetTipButton (t);
			}

			menuManager.PlayReOpenAnimation (animSideTipButtonHolder);
		} else {
			menuManager.PlayStopAnimation(animSideTipButtonHolder);
		}
	}

	/// <summary>
	/// Uses the tip of the hair model that the current activeMode selects; modes HairItem does not
	/// map give an empty tip and so hide every tip button.
	/// </summary>
	public void SetTipButtonAll(){
		SetTipButtonAll (Instance.girl.girlData.hairItem.GetTipHairModelItem ());
	}
	/// <summary>
	/// Only the letters A, B, C, D and P have buttons; any other character is ignored.
	/// </summary>
	public void SetTipButton(string tipChar){
		switch (tipChar) {
		case "A":
			btnA.gameObject.SetActive (true);
			break;
		case "B":
			btnB.gameObject.SetActive (true);
			break;
		case "C":
			btnC.gameObject.SetActive (true);
			break;
		case "D":
			btnD.gameObject.SetActive (true);
			break;
		case "P":
			btnP.gameObject.SetActive (true);
			break;
		}
	}

	public void SetTypeGeneral(string name){
		GlobalVariables.typeGeneral = name;
	}

	//vertex buttons
	public void DisableVertexButtonAll(){
		btnVertexVertical.gameObject.SetActive (false);
		btnVertexHorizontal.gameObject.SetActive (false);
	}

	/// <summary>
	/// Shows both vertex buttons; the value "-1" marks the horizontal one as selected and any other
	/// value the vertical one.
	/// </summary>
	public void SetVertexButtonAll(string vertexCol){
			btnVertexVertical.gameObject.SetActive (true);
			btnVertexHorizontal.gameObject.SetActive (true);

			if (vertexCol == "-1") {
				btnVertexVertical.transform.GetChild (0).GetComponent<Image> ().enabled = false;
				btnVertexHorizontal.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			} else {
				btnVertexVertical.transform.GetChild (0).GetComponent<Image> ().enabled = true;
				btnVertexHorizontal.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			}
	}

	/// <summary>
	/// The string "null", returned for tail, bun and unknown modes, hides both vertex buttons
	/// instead of selecting one.
	/// </summary>
	public void SetVertexButtonAllCurrent(){
		string vertexCol = girl.girlData.hairItem.GetVertexColor ();
		if (vertexCol == "null") {
			DisableVertexButtonAll ();
		} else {
			SetVertexButtonAll (vertexCol);
		}
	}

	//hair
	public void SetVertexColNum(int mode){
		// Stores the count and shows that many color buttons, 2 giving main and red; values
		// outside 1 to 3 keep the previous visibility. Markers are cleared first, and the main
		// color is reapplied through girl afterwards.
		ResetHairColorButtons ();
		girl.girlData.hairItem.numVertexColor = mode;
		switch (mode) {
		case 1:
			btnHairColMain.gameObject.SetActive (true);
			btnHairColRed.gameObject.SetActive (false);
			btnHairColBlue.gameObject.SetActive (false);
			break;
		case 2:
			btnHairColMain.gameObject.SetActive (true);
			btnHairColRed.gameObject.SetActive (true);
			btnHairColBlue.gameObject.SetActive (false);
			break;
		case 3:
			btnHairColMain.gameObject.SetActive (true);
			btnHairColRed.gameObject.SetActive (true);
			btnHairColBlue.gameObject.SetActive (true);
			break;
		}

		girl.SetHairMainColor (girl.girlData.hairItem.colorHairMain);
	}

	public void ResetHairColorButtons(){
		btnHairColMain.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		btnHairColRed.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		btnHairColBlue.transform.GetChild (0).GetComponent<Image> ().enabled = false;
	}

	public void SetHairColorButton(Button b){
		ResetHairColorButtons ();
		b.transform.GetChild (0).GetComponent<Image> ().enabled = true;
	}
	/// <summary>
	/// Colors the Image on a direct child named ColorTag; the hat, glasses and headwrap tag setters
	/// reuse this, so those buttons need that child too.
	/// </summary>
	public void SetHairColorTag(Button b, Color col){
		b.transform.Find("ColorTag").GetComponent<Image>().color = col;
	}
	public void SetHairColorTagMain(Color col){
		SetHairColorTag (btnHairColMain, col);
	}
	public void SetHairColorTagRed(Color col){
		SetHairColorTag (btnHairColRed, col);
	}
	public void SetHairColorTagBlue(Color col){
		SetHairColorTag (btnHairColBlue, col);
	}



	//kukja
	public void ResetHatButtons(){
		// Clears every hat-group marker, makes each button clickable again and hides all six
		// accessory color buttons.
		foreach (Button b in hatButtons) {
			b.transform.GetChild(0).GetComponent<Image>().enabled = false;
			b.GetComponent<Button> ().enabled = true;
		}

		btnHatColMain.gameObject.SetActive (false);
		btnHatColSecond.gameObject.SetActive (false);
		btnGlassesColFrame.gameObject.SetActive (false);
		btnGlassesColGlass.gameObject.SetActive (false);
		btnHeadwrapColMain.gameObject.SetActive (false);
		btnHeadwrapColSecond.gameObject.SetActive (false);

	}

	/// <summary>
	/// Marks b and disables its Button so the selected entry can't be clicked again; then
	/// hatButtons[0] shows the hat colors, [1] the glasses colors, and [2] the headwrap main color
	/// plus its second color only when the current headwrap has one.
	/// </summary>
	public void SetHatButton(Button b){
		ResetHatButtons ();
		b.transform.GetChild(0).GetComponent<Image>().enabled = true;
		b.GetComponent<Button> ().enabled = false;

		//showColor
		if (b == hatButtons [0]) {
			btnHatColMain.gameObject.SetActive (true);
			btnHatColSecond.gameObject.SetActive (true);
		} else if (b == hatButtons [1]) {
			btnGlassesColFrame.gameObject.SetActive (true);
			btnGlassesColGlass.gameObject.SetActive (true);
		} else if (b == hatButtons [2]) {
			btnHeadwrapColMain.gameObject.SetActive (true);
			SetHeadwrapsColorSecondButton ();
		}
	}

	public void SetHeadwrapsColorSecondButton(){
		btnHeadwrapColSecond.gameObject.SetActive (girl.girlData.headwrapItem.isSecondColor);
	}

	/// <summary>
	/// Shows hatButtons[0] and [2] according to the hair model's isHatMorf and isHeadwrapMorf
	/// flags; hatButtons[1] is left as it is.
	/// </summary>
	public void EnableHatBittonsAll(HairModelItem hairModel){
		EnableHatButton (hairModel.isHatMorf);
		EnableHearwrapButton (hairModel.isHeadwrapMorf);
	}

	private void EnableHatButton(bool flag){
		//kukja
		hatButtons [0].gameObject.SetActive(flag);
	}

	private void EnableHearwrapButton(bool flag){
		hatButtons [2].gameObject.SetActive (flag);
	}

	public void SetHatColorTagMain(Color col){
		SetHairColorTag (btnHatColMain, col);
	}
	public void SetHatColorTagSecond(Color col){
		SetHairColorTag (btnHatColSecond, col);
	}
	public void SetHeadwrapColorTagMain(Color col){
		SetHairColorTag (btnHeadwrapColMain, col);
	}
	public void SetHeadwrapColorTagSecond(Color col){
		SetHairColorTag (btnHeadwrapColSecond, col);
	}
	public void SetGlassesColorTagMain(Color col){
		SetHairColorTag (btnGlassesColFrame, col);
	}
	public void SetGlassesColorTagSecond(Color col){
		SetHairColorTag (btnGlassesColGlass, col);
	}



	//skin
	public void SetSlider(string name, float value){
		// Defaults to a 0 to 100 range and narrows it for known names. MouthSmall is shown
		// inverted: a value of 10 with max 40 puts the slider at 30. The slider is shown on every
		// call, and unknown names keep the default range.
		float min = 0f;
		float max = 100f;
		switch (name) {
		case "CheeksRoundness":
			min = 0f;
			max = 50f;
			break;
		case "MouthSmall":
			min = 0f;
			max = 40f;
			value = max - value;
			break;
		case "Brows":
			min = 0f;
			max = 50f;
			break;
		case "EyesSize":
			min = 0f;
			max = 60f;
			break;
		case "JawWidth":
			min = 0f;
			max = 100f;
			break;
		case "HeadWidth":
			min = 0f;
			max = 100f;
			break;
		case "EyeSize":
			min = 0f;
			max = 100f;
			break;
		case "EyeDialation":
			min = 0f;
			max = 40f;
			break;
		default:
			break;
		}
		skinSlider.gameObject.SetActive (true);
		skinSlider.minValue = min;
		skinSlider.maxValue = max;
		skinSlider.value = value;
	}

	public void ResetSkinButtons(){
		foreach(Button b in skinButtons){
			b.transform.GetChild(0).GetComponent<Image>().enabled = false;
			b.GetComponent<Button> ().enabled = true;
		}
	}


	//makeUp Button's
	public void ShowMakeUpButton(bool flag){
	}

	//hair buttons
	public void ResetHeadButtons(){
		// Besides clearing hair markers, hides every front button, so only the one revealed
		// afterwards is visible.
		foreach (Button h in hairButtons) {
			h.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		}

		foreach (Button f in frontButtons) {
			f.transform.gameObject.SetActive(false);
			f.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		}


	}

	/// <summary>
	/// hairButtons[i] reveals frontButtons[i] for i from 0 to 2; a button outside the first three
	/// is marked but reveals none.
	/// </summary>
	public void SetHeadButton(Button b){
		ResetHeadButtons ();
		b.transform.GetChild (0).GetComponent<Image> ().enabled = true;

		if (b == hairButtons [0]) {
			frontButtons [0].gameObject.SetActive (true);
		} else if (b == hairButtons [1]) {
			frontButtons [1].gameObject.SetActive (true);
		} else if (b == hairButtons [2]) {
			frontButtons [2].gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Picks the front button from activeMode: Loose and Bang give index 0, Tail and Tail_Front 1,
	/// Bun and Bun_Front 2; Short and other modes leave all hidden. Hair markers are cleared as
	/// well.
	/// </summary>
	public void SetFrontButton(){
		ResetHeadButtons ();
		switch (girl.girlData.hairItem.activeMode) {
		case "Loose":
		case "Bang":
			frontButtons [0].gameObject.SetActive (true);
			break;
		case "Tail":
		case "Tail_Front":
			frontButtons [1].gameObject.SetActive (true);
			break;
		case "Bun":
		case "Bun_Front":
			frontButtons [2].gameObject.SetActive (true);
			break;		
		}
	}

	//mode
	public void ResetModeButtons(){
		foreach (Button b in modeButtons) {
			b.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		}
	}
	public void SetModeButton(Button b){
		ResetModeButtons ();
		b.transform.GetChild (0).GetComponent<Image> ().enabled = true;
	}



	//make up
	public void SetColorTagPowder(LipstickItem item){
		// Each of the four tag setters copies the item's color, shows the Glitter child for any
		// type but regular, and swaps in the Clear child for a fully transparent color.
		tagPowder.color = item.colorLipstick.color;
		ShowGlitter (item.type,tagPowder.transform.Find ("Glitter").GetComponent<Image>());
		ShowClear (item.colorLipstick.color.a,tagPowder.transform.Find ("Clear").GetComponent<Image>());
	}

	//4 kopcinja
	public void SetColorTagLipstick(LipstickItem item){
		tagLipstick.color = item.colorLipstick.color;
		ShowGlitter (item.type, tagLipstick.transform.Find ("Glitter").GetComponent<Image> ());
		ShowClear (item.colorLipstick.color.a,tagLipstick.transform.Find ("Clear").GetComponent<Image>());
	}
	public void SetColorTagEyeshadow(LipstickItem item){
		tagEyeshadow.color = item.colorLipstick.color;
		ShowGlitter (item.type,tagEyeshadow.transform.Find ("Glitter").GetComponent<Image>());
		ShowClear (item.colorLipstick.color.a,tagEyeshadow.transform.Find ("Clear").GetComponent<Image>());
	}
	public void SetColorTagEyeliner(LipstickItem item){
		tagEyeliner.color = item.colorLipstick.color;
		ShowGlitter (item.type, tagEyeliner.transform.Find ("Glitter").GetComponent<Image> ());
		ShowClear (item.colorLipstick.color.a,tagEyeliner.transform.Find ("Clear").GetComponent<Image>());
	}

	private void ShowGlitter(string tip, Image img){
		if (tip == "regular") {
			img.enabled = false;
		} else {
			img.enabled = true;
		}
	}

	/// <summary>
	/// Only an alpha of exactly 0 counts as clear: the Clear image is shown and the Images on its
	/// parent tag and the tag's parent are hidden; any other alpha reverses all three.
	/// </summary>
	private void ShowClear(float alpha, Image img){		
		if (alpha == 0f) {
			img.enabled = true;
			img.transform.parent.GetComponent<Image> ().enabled = false;
			img.transform.parent.parent.GetComponent<Image>().enabled = false;
		} else {
			img.enabled = false;
			img.transform.parent.GetComponent<Image> ().enabled = true;
			img.transform.parent.parent.GetComponent<Image> ().enabled = true;
		}
	}

	//iOS

	//option buttons
	private void ShowiOSButton(bool flag){
		// Called with false in Awake, so the unlock, remove-ads and restore buttons and the unlock
		// holder start hidden.
		holdeUnlockAll.SetActive (flag);
		btnUnlockAll.gameObject.SetActive (flag);
		btnRemoveAds.gameObject.SetActive (flag);
		btnRestore.gameObject.SetActive (flag);
	}

	/// <summary>
	/// Only the presence of the keys is checked, not their values; the restore button is hidden
	/// only once both RemoveAds and unlockAll are saved.
	/// </summary>
	public void SetRemoveAds(){
		if (PlayerPrefs.HasKey ("RemoveAds")) {
			btnRemoveAds.gameObject.SetActive (false);
			if (PlayerPrefs.HasKey ("unlockAll")) {
				btnRestore.gameObject.SetActive (false);
			}
		}
	}

	//unlockAll
	public void SetUnlockAll(){
		// Mirrors SetRemoveAds for the unlockAll key and also raises GlobalVariables.isUnlockAll.
		if (PlayerPrefs.HasKey ("unlockAll")) {
			btnUnlockAll.gameObject.SetActive (false);
			GlobalVariables.isUnlockAll = true;
			if (PlayerPrefs.HasKey ("RemoveAds")) {
				btnRestore.gameObject.SetActive (false);
			}
		}
	}

	public void SetUnlockPrice(string price){
		txtUnlockAll.text = price;
	}

	/// <summary>
	/// Only raises refreshPrice on each listed Scroll; no price is recomputed here.
	/// </summary>
	public void RefreshScrollAfterUnlockAll(){
		foreach (Scroll s in listScrollToRefresh) {
			s.refreshPrice = true;
		}
	}

	/// <summary>
	/// Texture names are built by prefixing Bg_, so "3" loads Bg_3, which replaces _MainTex on the
	/// background's material.
	/// </summary>
	public void SetBackGround(string numTex){
		Texture2D bg = GlobalVariables.GetTexture2D ("Bg_" + numTex);
		background.GetComponent<MeshRenderer> ().material.SetTexture ("_MainTex", bg);
		StartCoroutine ("ClearMemory");
	}

	/// <summary>
	/// Waits one frame after the swap before asking Resources to unload assets nothing references
	/// anymore, which can include the previous background.
	/// </summary>
	private IEnumerator ClearMemory(){
		yield return null;
		Resources.UnloadUnusedAssets ();
	}
}
