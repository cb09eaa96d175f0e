/*
 * Runs the game from its start through a Session, then plays scripted steps given as strings:
 * click, slide, drag, type, key, wait and send, each naming an object by its scene path. After the
 * steps, each test checks the result in one of several places: the scene (active objects, material
 * textures and colours, renderer weights, UI text and sprites), the game's static state,
 * PlayerPrefs, files in the session's data folder, or log lines. The stubs write those log lines
 * for calls they only imitate. The string that Run returns is searched for the lines its steps
 * logged, and s.Log is searched for the whole session.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, each run from the start as a user runs it.</summary>
public class JobTests
{
	/// <summary>
	/// Each prefix ends in '/' so a name can be appended directly, as in Surgery + "SkinSlider";
	/// Headwraps reaches the headwrap objects down the girl's joint chain.
	/// </summary>
	const string Surgery = "Canvas/FaceCustomMenu/Panel/HairSurgeryPanel/";
	const string Hair = "GirlFinal/Hair/";
	const string Headwraps = "GirlFinal/Girl_MASTER/JOINTS/Hips/Spine/Chest/Clavical/Neck/Head/Headwraps/";

	/// <summary>
	/// Turns 0–255 channels into the 0–1 floats Color holds, opaque unless a is given: Rgb(255,
	/// 255, 255, 0) is (1, 1, 1, 0). Colour equality in the stub is exact per channel, so an
	/// expected colour matches only when the game lands on the very same floats.
	/// </summary>
	static Color Rgb(float r, float g, float b, float a = 255f) { return new Color(r / 255f, g / 255f, b / 255f, a / 255f); }

	/// <summary>
	/// The material at that position in the renderer's sharedMaterials; index 1 is used for the
	/// second material of a headwrap and of the glasses.
	/// </summary>
	static Material Mat(Session s, string path, int index = 0) { return s.Get<Renderer>(path).sharedMaterials[index]; }

	[Fact]
	public void StartUp_ReadsCatalogueDressesDefaultGirlOpensFirstMenuAndCreatesSavedList()
	{
		using var s = new Session();
		// The Loose category of the catalogue must list its three models in this order, each
		// castable to HairModelItem.
		Assert.Equal(new[] { "Loose1", "Loose2", "Loose3" }, Parser.GetCategoryShop("Loose").Cast<HairModelItem>().Select(i => i.name));
		Assert.True(s.Active(Hair + "Loose1A"));
		Assert.Equal("FaceEuropeTexture", Mat(s, "GirlFinal/Face").GetTexture("_MainTex").name);
		Assert.Equal(Rgb(96, 60, 40), Mat(s, Hair + "Loose1A").color);
		Assert.True(s.Get<Menu>("Canvas/MainMenu").IsOpen);
		Assert.Equal("Load", s.Get<Text>("Canvas/MainMenu/Load/Text").text);
		Assert.True(SoundManager.soundOn);
		// The list of saved designs is written at the start, before anything is saved.
		Assert.Contains("<saves", File.ReadAllText(Path.Combine(s.DataPath, "Save/XML/SavedItems.xml")));
		// The stub's Debug.LogError writes lines starting with "Error: ", and the stub's
		// SendMessage logs one when no behaviour has the method, so this also catches messages
		// that have no receiver.
		Assert.DoesNotContain("Error:", s.Log);
	}

	[Fact]
	public void FaceType_SetsFaceTextureBodyColourAndShapeValues()
	{
		using var s = new Session();
		s.OpenMenu("FaceCustomMenu");
		s.Run("click " + Surgery + "FaceAfricanTexture");
		Assert.Equal("FaceAfricanTexture", Mat(s, "GirlFinal/Face").GetTexture("_MainTex").name);
		// Built with the three-argument Color, so alpha is 1, the same as Rgb(139, 78, 41).
		Assert.Equal(new Color(139 / 255f, 78 / 255f, 41 / 255f), Mat(s, "GirlFinal/Body01").GetColor("_SkinColor"));
		// Choosing the face type also sets a shape: weight 20 of the face renderer reads 40.
		Assert.Equal(40f, s.Get<SkinnedMeshRenderer>("GirlFinal/Face").weights[20]);
		Assert.True(s.Get<Image>(Surgery + "FaceAfricanTexture/Selected").enabled);
		// The choice is kept in the girl's data by its texture name.
		Assert.Equal("FaceAfricanTexture", Aplikacija.girlGlobal.girlData.faceType);
	}

	[Fact]
	public void FaceShape_SliderMovesHeadPiercingEyesAndEyelashes()
	{
		using var s = new Session();
		s.OpenMenu("FaceCustomMenu");
		s.Run("click " + Surgery + "NoseNarrow");
		Slider slider = s.Get<Slider>(Surgery + "SkinSlider");
		// Picking a shape shows the slider at that shape's value, 30, and turns off the picked
		// shape's button.
		Assert.True(slider.gameObject.activeSelf);
		Assert.Equal(30f, slider.value);
		Assert.False(s.Get<Button>(Surgery + "NoseNarrow").enabled);
		s.Run("slide " + Surgery + "SkinSlider 55");
		// One slide moves the same shape on three renderers: weight 2 of the face and of its
		// piercing, and weight 1 of the eyelashes, all to 55.
		Assert.Equal(55f, s.Get<SkinnedMeshRenderer>("GirlFinal/Face").weights[2]);
		Assert.Equal(55f, s.Get<SkinnedMeshRenderer>("GirlFinal/Face_Piercing").weights[2]);
		Assert.Equal(55f, s.Get<SkinnedMeshRenderer>("GirlFinal/Eyelashes").weights[1]);
		s.Run("click " + Surgery + "EyeSize", "slide " + Surgery + "SkinSlider 20");
		Assert.Equal(20f, s.Get<SkinnedMeshRenderer>("GirlFinal/EyeAltL").weights[1]);
		Assert.Equal(20f, s.Get<SkinnedMeshRenderer>("GirlFinal/EyeAltR").weights[1]);
		// Switching to EyeSize and sliding to 20 leaves the stored nose value at 55, so each shape
		// keeps its own value.
		Assert.Equal(55f, Aplikacija.girlGlobal.girlData.skinData.GetParam("NoseNarrow"));
	}

	[Fact]
	public void HairStyleLists_ShowAndHideModelsTipAndHatButtons()
	{
		using var s = new Session();
		s.OpenMenu("HairTypePanel");
		const string list = "Canvas/HairTypePanel/HairList/Content/";
		// Rows of a list share the name ButtonEmpty(Clone), so the steps address them with a
		// bracketed number; a wait follows each category click before any row is clicked.
		s.Run("click Canvas/HairTypePanel/HairTypes/Loose", "click Canvas/HairTypePanel/HairTypes/Bang", "wait 1", "click " + list + "ButtonEmpty(Clone)[1]");
		Assert.True(s.Active(Hair + "Loose1A") && s.Active(Hair + "Bang1"));
		s.Run("click Canvas/HairTypePanel/HairTypes/Tail", "wait 1");
		// The Tail list holds two rows, counted by name among the direct children of the list
		// content.
		Assert.Equal(2, s.Find("Canvas/HairTypePanel/HairList/Content").transform.Cast<Transform>().Count(t => t.name == "ButtonEmpty(Clone)"));
		Assert.False(s.Active(Hair + "Loose1A") || s.Active(Hair + "Bang1"));
		// Picking a tail turns off the loose and bang hair and shows the default tail with its
		// base, and the Tail_Front category appears.
		Assert.True(s.Active(Hair + "Ponytail/Back/Tail1A") && s.Active(Hair + "Ponytail/Base/HairBasePA"));
		Assert.True(s.Active("Canvas/HairTypePanel/HairTypes/Tail_Front"));
		s.Run("click " + list + "ButtonEmpty(Clone)[1]");
		Assert.True(s.Active(Hair + "Ponytail/Back/Tail2DP") && s.Active(Hair + "Ponytail/Base/HairBaseDP"));
		// With a tail on, the hats button and the P tip button are hidden.
		Assert.False(s.Active("Canvas/HatGlassesMenu/Hats"));
		Assert.False(s.Active("Canvas/HairTypePanel/SideTipButtonHolder/P"));
		s.Run("click Canvas/HairTypePanel/HairTypes/Tail_Front", "wait 1", "click " + list + "ButtonEmpty(Clone)[1]");
		Assert.True(s.Active(Hair + "Ponytail/Front/Front1A"));
		s.Run("click Canvas/HairTypePanel/HairTypes/Bun", "wait 1", "click " + list + "ButtonEmpty(Clone)[0]");
		Assert.True(s.Active(Hair + "Ponytail/Back/Bun1A"));
		Assert.False(s.Active(Hair + "Ponytail/Back/Tail2DP"));
		s.Run("click Canvas/HairTypePanel/HairTypes/Bun_Front", "wait 1", "click " + list + "ButtonEmpty(Clone)[2]");
		Assert.True(s.Active(Hair + "Ponytail/Front/Front2A"));
		s.Run("click Canvas/HairTypePanel/HairTypes/Short", "wait 1", "click " + list + "ButtonEmpty(Clone)[1]");
		Assert.True(s.Active(Hair + "Short2"));
		Assert.False(s.Active(Hair + "Ponytail/Back/Bun1A") || s.Active(Hair + "Ponytail/Front/Front2A"));
		Assert.DoesNotContain("Error:", s.Log);
	}

	[Fact]
	public void HairTipsVertexDirectionAndColourCount_ChangeModelAndButtons()
	{
		using var s = new Session();
		s.OpenMenu("HairTypePanel");
		s.Run("click Canvas/HairTypePanel/SideTipButtonHolder/B");
		// Tip B swaps Loose1A for Loose1B; the horizontal vertex direction then gives Loose1-1B
		// and moves the selection marker.
		Assert.True(s.Active(Hair + "Loose1B"));
		Assert.False(s.Active(Hair + "Loose1A"));
		s.Run("click Canvas/HairTypePanel/VertexHorizontal");
		Assert.True(s.Active(Hair + "Loose1-1B"));
		Assert.True(s.Get<Image>("Canvas/HairTypePanel/VertexHorizontal/Selected").enabled);
		Assert.False(s.Get<Image>("Canvas/HairTypePanel/VertexVertical/Selected").enabled);
		s.Run("click Canvas/HairTypePanel/Next", "click Canvas/HairColorMenu/ColNum2");
		Assert.True(s.Active("Canvas/HairColorMenu/HairColRed"));
		Assert.False(s.Active("Canvas/HairColorMenu/HairColBlue"));
		// With two colours, the red choice is shown, the blue one is hidden, and the girl's hair
		// item stores 2.
		Assert.Equal(2, Aplikacija.girlGlobal.girlData.hairItem.numVertexColor);
	}

	[Fact]
	public void HairColours_MainRedAndBlue()
	{
		using var s = new Session();
		s.OpenMenu("HairColorMenu");
		const string list = "Canvas/HairColorMenu/ColorList/Content/ButtonEmpty(Clone)";
		// The steps turn on three-colour mode, then give each colour slot a row of the colour
		// list: red row 3, blue row 1 and main row 2.
		s.Run("click Canvas/HairColorMenu/ColNum3", "click Canvas/HairColorMenu/HairColRed", "wait 1", "click " + list + "[3]");
		s.Run("click Canvas/HairColorMenu/HairColBlue", "wait 1", "click " + list + "[1]");
		s.Run("click Canvas/HairColorMenu/HairColMain", "wait 1", "click " + list + "[2]");
		Material hair = Mat(s, Hair + "Loose1A");
		// The main colour is the material's color, red and blue are its _ColorRed and _ColorBlue,
		// and the face's _HairColor follows the main colour.
		Assert.Equal(Rgb(20, 20, 20), hair.color);
		Assert.Equal(Rgb(200, 40, 30), hair.GetColor("_ColorRed"));
		Assert.Equal(Rgb(230, 200, 120), hair.GetColor("_ColorBlue"));
		Assert.Equal(Rgb(200, 40, 30), s.Get<Image>("Canvas/HairColorMenu/HairColRed/ColorTag").color);
		Assert.Equal(Rgb(20, 20, 20), Mat(s, "GirlFinal/Face").GetColor("_HairColor"));
		Assert.True(s.Get<Image>("Canvas/HairColorMenu/HairColMain/Selected").enabled);
	}

	[Fact]
	public void HatsGlassesHeadwraps_WithTheirTwoColours()
	{
		using var s = new Session();
		s.OpenMenu("HatGlassesMenu");
		const string list = "Canvas/HatGlassesMenu/AccessoryList/Content/ButtonEmpty(Clone)";
		s.Run("click Canvas/HatGlassesMenu/Headwraps", "wait 1", "click " + list + "[1]");
		Assert.True(s.Active(Headwraps + "Headwrap1"));
		Assert.True(s.Active("Canvas/HatGlassesMenu/HeadwrapColSecond"));
		// A headwrap sets weight 0 of the hair renderer to 100 and shows the second-colour button.
		Assert.Equal(100f, s.Get<SkinnedMeshRenderer>(Hair + "Loose1A").weights[0]);
		s.Run("click Canvas/HatGlassesMenu/HeadwrapColSecond", "wait 1", "click " + list + "[1]");
		// The second colour goes to material 1 of the headwrap.
		Assert.Equal(Rgb(250, 220, 40), Mat(s, Headwraps + "Headwrap1", 1).color);
		s.Run("click Canvas/HatGlassesMenu/Hats", "wait 1", "click " + list + "[1]");
		Assert.True(s.Active("GirlFinal/Hats/Hat1"));
		Assert.False(s.Active(Headwraps + "Headwrap1"));
		// A hat replaces the headwrap and moves the hair weight from index 0 to index 1.
		Assert.Equal(100f, s.Get<SkinnedMeshRenderer>(Hair + "Loose1A").weights[1]);
		Assert.Equal(0f, s.Get<SkinnedMeshRenderer>(Hair + "Loose1A").weights[0]);
		s.Run("click Canvas/HatGlassesMenu/HatColMain", "wait 1", "click " + list + "[1]");
		Assert.Equal(Rgb(40, 80, 200), Mat(s, "GirlFinal/Hats/Hat1").color);
		s.Run("click Canvas/HatGlassesMenu/GlassesButton", "wait 1", "click " + list + "[2]");
		Assert.True(s.Active("GirlFinal/Glasses/Glasses2") && s.Active("GirlFinal/Hats/Hat1"));
		s.Run("click Canvas/HatGlassesMenu/GlassesColGlass", "wait 1", "click " + list + "[0]");
		// Row 0 of the glass colours is fully transparent white, and it goes on the glasses'
		// second material.
		Assert.Equal(Rgb(255, 255, 255, 0), Mat(s, "GirlFinal/Glasses/Glasses2", 1).color);
		Assert.Equal("Glasses2", Aplikacija.girlGlobal.girlData.glassesItem.name);
	}

	[Fact]
	public void Headwrap_TurnsByTheHairsAngleAndKeepsItsScale()
	{
		using var s = new Session();
		s.OpenMenu("HairTypePanel");
		s.Run("click Canvas/HairTypePanel/HairTypes/Loose", "wait 1", "click Canvas/HairTypePanel/HairList/Content/ButtonEmpty(Clone)[2]");
		s.Run("click Canvas/HairTypePanel/Next", "click Canvas/HairColorMenu/Next", "click Canvas/HatGlassesMenu/Headwraps", "wait 1");
		s.Run("click Canvas/HatGlassesMenu/AccessoryList/Content/ButtonEmpty(Clone)[1]");
		Transform headwrap = s.Find(Headwraps + "Headwrap1").transform;
		Assert.True(headwrap.gameObject.activeSelf);
		Assert.Equal(Vector3.one, headwrap.localScale);
		// Loose row 2 turns the headwrap to 10 degrees on x at scale one. The stub wraps local
		// angles into 0 to 360, so a turn of -10 would read 350 here.
		Assert.Equal(10f, headwrap.localEulerAngles.x);
	}

	[Fact]
	public void Dresses_SwitchDressAndBody()
	{
		using var s = new Session();
		s.OpenMenu("HatGlassesMenu");
		s.Run("click Canvas/HatGlassesMenu/Dress2");
		Assert.True(s.Active("GirlFinal/Dress2") && s.Active("GirlFinal/Body02"));
		Assert.False(s.Active("GirlFinal/Dress1") || s.Active("GirlFinal/Body01"));
	}

	[Fact]
	public void TurningTheModel_DragNormalAndTailViews()
	{
		using var s = new Session();
		Transform girl = s.Find("GirlFinal").transform;
		s.Run("drag Canvas/RotationPanel 108");
		// In the stub, eulerAngles.y adds up the wrapped local angles of the object and its
		// parents, and Assert.Equal rounds both values to three decimal places before comparing
		// them.
		Assert.Equal(145f, girl.eulerAngles.y, 3);
		s.Run("click Canvas/RotationPanel/ViewTail");
		Assert.Equal(150f, girl.eulerAngles.y, 3);
		s.Run("drag Canvas/RotationPanel -400");
		Assert.Equal(150f, girl.eulerAngles.y, 3);
		s.Run("click Canvas/RotationPanel/ViewNormal");
		Assert.Equal(195f, girl.eulerAngles.y, 3);
	}

	[Fact]
	public void Backgrounds_ChangeTheBackgroundTexture()
	{
		using var s = new Session();
		s.OpenMenu("HatGlassesMenu");
		s.Run("click Canvas/HatGlassesMenu/Bg2");
		Assert.Equal("Bg_2", Mat(s, "Background").GetTexture("_MainTex").name);
	}

	[Fact]
	public void SaveADesign_WritesItsXmlTheSavedListAndTheThumbnail()
	{
		using var s = new Session();
		s.OpenMenu("HatGlassesMenu");
		s.Run("click Canvas/HatGlassesMenu/Next", "click Canvas/ShareMenu/Save", "wait 1");
		// The new design takes number 2: its file is SakaSave2.xml, its list entry has indexName
		// 2, its thumbnail is thumbScreenShoot2.png, and SaveIndex moves on to 3.
		string design = File.ReadAllText(Path.Combine(s.DataPath, "Save/XML/SakaSave2.xml"));
		Assert.Contains("<Base name=\"Loose1\"", design);
		Assert.Contains("indexName=\"2\"", File.ReadAllText(Path.Combine(s.DataPath, "Save/XML/SavedItems.xml")));
		var thumb = new Texture2D(2, 2);
		thumb.LoadImage(File.ReadAllBytes(Path.Combine(s.DataPath, "thumbScreenShoot2.png")));
		Assert.Equal(270, thumb.width);
		Assert.Equal(3, PlayerPrefs.GetInt("SaveIndex"));
		Assert.True(s.Get<Camera>("UiCamera").enabled);
	}

	[Fact]
	public void SavedListAndLoading_RestoreTheDesign()
	{
		using var s = new Session();
		s.OpenMenu("FaceCustomMenu");
		s.Run("click " + Surgery + "FaceAsianTexture", "click Canvas/FaceCustomMenu/Next", "click Canvas/HairTypePanel/HairTypes/Tail", "wait 1");
		s.Run("click Canvas/HairTypePanel/Next", "click Canvas/HairColorMenu/Next", "click Canvas/HatGlassesMenu/Next", "click Canvas/ShareMenu/Save", "wait 1");
		// The stub writes the preferences to PlayerPrefs.txt in the data folder before the start
		// runs again.
		PlayerPrefs.Save();
		Commands.StartMain();
		// After the new start the default loose hair is back, so the design checked below can only
		// come from loading.
		Assert.True(s.Active(Hair + "Loose1A"));
		s.Run("click Canvas/MainMenu/Load", "wait 1", "click Canvas/LoadMenu/LoadList/Content/ButtonEmpty(Clone)/Load", "wait 1");
		Assert.True(s.Active(Hair + "Ponytail/Back/Tail1A"));
		Assert.False(s.Active(Hair + "Loose1A"));
		Assert.Equal("FaceAsianTexture", Mat(s, "GirlFinal/Face").GetTexture("_MainTex").name);
		Assert.True(s.Get<Menu>("Canvas/FaceCustomMenu").IsOpen);
		Assert.NotNull(s.Get<Image>("Canvas/LoadMenu/LoadList/Content/ButtonEmpty(Clone)/Images/Image").sprite);
	}

	[Fact]
	public void DeletingASave_ThroughTheYesNoPopup()
	{
		using var s = new Session();
		s.OpenMenu("HatGlassesMenu");
		s.Run("click Canvas/HatGlassesMenu/Next", "click Canvas/ShareMenu/Save", "wait 1", "click Canvas/ShareMenu/MainMenu", "wait 1");
		s.Run("click Canvas/MainMenu/Load", "wait 1", "click Canvas/LoadMenu/LoadList/Content/ButtonEmpty(Clone)/Delete");
		// Deleting asks first. Only Yes removes the design file, its thumbnail, its list entry and
		// its row, and closes the popup.
		Assert.Equal("Do you want to delete this save?", s.Get<Text>("Canvas/PopUpYesNo/Text").text);
		Assert.Equal("Yes", s.Get<Text>("Canvas/PopUpYesNo/Yes/Text").text);
		s.Run("click Canvas/PopUpYesNo/Yes", "wait 1");
		Assert.False(File.Exists(Path.Combine(s.DataPath, "Save/XML/SakaSave2.xml")));
		Assert.False(File.Exists(Path.Combine(s.DataPath, "thumbScreenShoot2.png")));
		Assert.DoesNotContain("saveItem", File.ReadAllText(Path.Combine(s.DataPath, "Save/XML/SavedItems.xml")));
		Assert.Null(Commands.Find("Canvas/LoadMenu/LoadList/Content/ButtonEmpty(Clone)"));
		Assert.False(s.Get<Animator>("Canvas/PopUpYesNo").GetBool("IsOpen"));
		// A row deleted while its thumbnail loads gives back its place among the loads.
		s.Run("click Canvas/LoadMenu/Exit", "wait 1");
		s.OpenMenu("HatGlassesMenu");
		s.Run("click Canvas/HatGlassesMenu/Next", "click Canvas/ShareMenu/Save", "wait 1", "click Canvas/ShareMenu/Save", "wait 1", "click Canvas/ShareMenu/MainMenu", "wait 1");
		// The count is read before the load menu opens; a row deleted 0.1 seconds into loading
		// must leave it unchanged once the wait is over.
		int loads = GlobalVariables.semafor;
		s.Run("click Canvas/MainMenu/Load", "wait 0.1", "click Canvas/LoadMenu/LoadList/Content/ButtonEmpty(Clone)[0]/Delete", "click Canvas/PopUpYesNo/Yes", "wait 1");
		Assert.Equal(loads, GlobalVariables.semafor);
	}

	[Fact]
	public void Share_ThePictureThenFacebookInstagramTwitter()
	{
		using var s = new Session();
		s.OpenMenu("HatGlassesMenu");
		s.Run("click Canvas/HatGlassesMenu/Next", "click Canvas/ShareMenu/Share", "wait 1");
		Sprite picture = s.Get<Image>("Canvas/SharePopUp/Image").sprite;
		// 1080 is Screen.width in the stub.
		Assert.Equal(1080f, picture.rect.width);
		string png = Path.Combine(s.DataPath, "ShareScreenShoot.png");
		Assert.True(File.Exists(png));
		Assert.False(s.Active("AppLogo"));
		// The first service only logs the post call. The stub's AndroidJavaObject.Call prints the
		// method with its arguments joined by ", ", which gives the Instagram line: the PNG path,
		// then the typed text.
		Assert.Contains("__________SharePost()", s.Run("click Canvas/SharePopUp/Facebook", "type Canvas/ShareTextPopUp/InputField My look", "click Canvas/ShareTextPopUp/Share"));
		Assert.Contains("AndroidJavaObject.Call: ShareToInstagram(" + png + ", My look)", s.Run("click Canvas/SharePopUp/Instagram"));
		s.Run("click Canvas/SharePopUp/Twitter");
		// The third service fills the text field with the game's rating address and shares that
		// text with the PNG.
		Assert.Equal(Aplikacija.Instance.rateUrlGooglePlay, s.Get<InputField>("Canvas/ShareTextPopUp/InputField").text);
		Assert.Contains("ShareToTwitter(" + png + ", " + Aplikacija.Instance.rateUrlGooglePlay + ")", s.Run("click Canvas/ShareTextPopUp/Share"));
	}

	[Fact]
	public void Language_ArabicWithFontsAndListLabels()
	{
		using var s = new Session();
		s.OpenMenu("HatGlassesMenu");
		s.Run("click Canvas/HatGlassesMenu/Next", "click Canvas/ShareMenu/Save", "wait 1", "click Canvas/ShareMenu/MainMenu", "wait 1");
		s.Run("click Canvas/MainMenu/Options", "wait 1", "click Canvas/OptionsMenu/Languages/_ar", "click Canvas/OptionsMenu/Exit", "click Canvas/MainMenu/Load", "wait 1");
		Text load = s.Get<Text>("Canvas/MainMenu/Load/Text");
		Assert.Equal("ﻞﻴﻤﺤﺗ", load.text);
		Assert.Equal("FallBack", load.font.name);
		Assert.Equal("ﻉﻮﺟﺭ", s.Get<Text>("Canvas/LoadMenu/Exit/Text").text);
		Assert.Equal("ﻞﻴﻤﺤﺗ", s.Get<Text>("Canvas/LoadMenu/LoadList/Content/ButtonEmpty(Clone)/Load/Text").text);
		Assert.Equal("_ar", PlayerPrefs.GetString("choosenLanguage"));
		Assert.Equal("Flag_ar", s.Get<Image>("Canvas/OptionsMenu/CurrentLanguage").sprite.name);
		s.Run("click Canvas/LoadMenu/Exit", "click Canvas/MainMenu/Options", "wait 1", "click Canvas/OptionsMenu/Languages/_eng");
		Assert.Equal("Load", load.text);
		Assert.Equal("Regular", load.font.name);
	}

	[Fact]
	public void Sound_OnAndOffAndClickSounds()
	{
		using var s = new Session();
		s.Run("click Canvas/MainMenu/Options", "wait 1");
		s.Run("click Canvas/OptionsMenu/Sound");
		Assert.False(SoundManager.soundOn);
		// Sound off is stored as 0 under SoundOn and shows the SoundOff sprite. It also silences
		// the click, so no AudioSource.Play line is logged.
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
		Assert.Equal("SoundOff", s.Get<Image>("Canvas/OptionsMenu/Sound").sprite.name);
		Assert.DoesNotContain("AudioSource.Play", s.Run("click Canvas/OptionsMenu/Rate"));
		s.Run("click Canvas/OptionsMenu/Sound");
		Assert.True(SoundManager.soundOn);
		Assert.Contains("AudioSource.Play: SoundClick", s.Run("click Canvas/OptionsMenu/Rate"));
	}

	[Fact]
	public void RateAndPrivacyPolicy_PanelLinkAndEmail()
	{
		using var s = new Session();
		s.Run("click Canvas/MainMenu/Options", "wait 1");
		// The stub's OpenURL only logs, so each opened address is checked in the log.
		Assert.Contains("Application.OpenURL: market://details?id=com.example.hairstudio", s.Run("click Canvas/OptionsMenu/Rate"));
		CanvasGroup panel = s.Get<CanvasGroup>("Canvas/PrivacyPanel");
		Assert.Equal(0f, panel.alpha);
		// While the panel is hidden at alpha 0, its link is refused. After Privacy shows it, the
		// link and the email open, and Close leaves the panel non-interactable.
		Assert.Contains("Refused", s.Run("click Canvas/PrivacyPanel/Link"));
		s.Run("click Canvas/OptionsMenu/Privacy");
		Assert.Equal(1f, panel.alpha);
		Assert.StartsWith("Hair Studio collects", s.Get<Text>("Canvas/PrivacyPanel/Content/Body").text);
		Assert.Contains("Application.OpenURL: https://example.com/privacy", s.Run("click Canvas/PrivacyPanel/Link"));
		Assert.Contains("Application.OpenURL: mailto:support@example.com", s.Run("click Canvas/PrivacyPanel/Email"));
		s.Run("click Canvas/PrivacyPanel/Close");
		Assert.False(panel.interactable);
	}

	[Fact]
	public void MenusPopupsBackKeyNativeHolderAndAnimationEndHiding()
	{
		using var s = new Session();
		s.Run("click Canvas/MainMenu/Play");
		Menu face = s.Get<Menu>("Canvas/FaceCustomMenu");
		Assert.False(face.IsOpen);
		s.Run("wait 1");
		Assert.True(face.IsOpen);
		Assert.Contains("Radimo escape za faceMorf", s.Run("key escape"));
		Assert.True(s.Get<Menu>("Canvas/MainMenu").IsOpen);
		Assert.False(face.IsOpen);
		// A reward that is not ready shows the info popup, which is gone 3.5 seconds later.
		s.Run("send ZenvirixCMS isActionLoadedResult NotReady#reward");
		Assert.True(s.Active("Canvas/PopUpInfo"));
		Assert.Equal("No Video Available!", s.Get<Text>("Canvas/PopUpInfo/Text").text);
		s.Run("wait 3.5");
		Assert.False(s.Active("Canvas/PopUpInfo"));
		s.Run("click Canvas/MainMenu/Options", "wait 1", "key escape");
		Assert.True(s.Get<Menu>("Canvas/MainMenu").IsOpen);
		s.OpenMenu("HatGlassesMenu");
		// The share popup stays active through DisableObjectFinction while it is open; after
		// escape, the same message hides it.
		s.Run("click Canvas/HatGlassesMenu/Next", "click Canvas/ShareMenu/Share", "wait 1", "send Canvas/SharePopUp DisableObjectFinction");
		Assert.True(s.Active("Canvas/SharePopUp"));
		s.Run("key escape", "send Canvas/SharePopUp DisableObjectFinction");
		Assert.False(s.Active("Canvas/SharePopUp"));
		Assert.DoesNotContain("Error:", s.Log);
	}

	[Fact]
	public void AdsAndTheCms_AdsOnClicksBannersMessagesAndUserInteraction()
	{
		using var s = new Session();
		// Untagged is the tag every GameObject starts with in the stub.
		Assert.Contains("AndroidJavaObject.Call: startAction(Untagged)", s.Run("click Canvas/MainMenu/Options"));
		Assert.Contains("AndroidJavaObject.Call: startAction(Exit)", s.Run("wait 1", "click Canvas/OptionsMenu/Exit", "key escape"));
		s.OpenMenu("HairTypePanel");
		Assert.Contains("AndroidJavaObject.Call: startAction(click)", s.Run("click Canvas/HairTypePanel/HairTypes/Short", "wait 1", "click Canvas/HairTypePanel/HairList/Content/ButtonEmpty(Clone)[0]"));
		Assert.Contains("AndroidJavaObject.Call: getNativeId()", s.Run("send ZenvirixCMS onCMSReady true"));
		// onCMSReady, BannerAlert and NativeAdsResults are checked by the static fields they set,
		// and the other messages by the lines they log.
		Assert.True(ZenvirixCMS.cmsReady);
		s.Run("send ZenvirixCMS BannerAlert Ready");
		Assert.True(ZenvirixCMS.bannerReady);
		Assert.Contains("AndroidJavaObject.Call: showBanner(main)", s.Run("send ZenvirixCMS ShowBanner main"));
		Assert.Contains("AndroidJavaObject.Call: startAction(Reward)", s.Run("send ZenvirixCMS isActionLoadedResult Ready#reward"));
		Assert.Contains("Nagrade : 50", s.Run("send ZenvirixCMS RewardFinished 50"));
		Assert.Contains("field:dailyReward sa servera je: 50", s.Run("send ZenvirixCMS ValueFromServer o#dailyReward#50"));
		s.Run("send ZenvirixCMS NativeAdsResults placement7");
		Assert.Equal("placement7", ZenvirixCMS.nativePlacmentID);
		// The CMS's user-interaction messages reach the stub's Input, which only logs them.
		Assert.Contains("Input.TurnOffUserInteraction", s.Run("send ZenvirixCMS TurnOffUserInteraction"));
		Assert.Contains("Input.TurnOnUserInteraction", s.Run("send ZenvirixCMS TurnOnUserInteraction"));
	}

	[Fact]
	public void Purchases_BuyAndRestoreAnswerUnpaidAndThePriceLabel()
	{
		using var s = new Session();
		s.Run("click Canvas/MainMenu/Options", "wait 1");
		// Buying and restoring only send messages to the store binding. The stub never answers
		// with a purchase, so no key is set.
		Assert.Contains("ZenvirixInAppBinding.sendMessage: unlockAll", s.Run("click Canvas/OptionsMenu/BuyUnlockAll", "wait 1"));
		Assert.Contains("ZenvirixInAppBinding.sendMessage: Restore", s.Run("click Canvas/OptionsMenu/RestorePurchases"));
		Assert.False(PlayerPrefs.HasKey("unlockAll"));
		Assert.DoesNotContain("InAppPurchased", s.Log);
		// A purchase sent as a message is refused and sets nothing, unlike the direct call below.
		Assert.Contains("Refused", s.Run("send ZenvirixCMS InAppPurchased RemoveAds"));
		Assert.False(PlayerPrefs.HasKey("RemoveAds"));
		s.Run("send ZenvirixCMS PriceInApp unlockAll#1.99$");
		Assert.Equal("1.99$", s.Get<Text>("Canvas/MainMenu/UnlockAllHolder/UnlockAll/Price").text);
		// Called directly, the purchase stores RemoveAds, tells the CMS binding and hides the
		// banner.
		s.Get<ZenvirixCMS>("ZenvirixCMS").InAppPurchased("RemoveAds");
		Assert.True(PlayerPrefs.HasKey("RemoveAds"));
		Assert.Contains("ZenvirixCMSBinding.sendMessage: removeADs", s.Log);
		Assert.Contains("AndroidJavaObject.Call: hideBanner()", s.Log);
	}

	[Fact]
	public void FpsCounterIkFeetAndArabicSamples()
	{
		using var s = new Session();
		s.Run("wait 1");
		GUIText fps = s.Get<GUIText>("FPS");
		Assert.Equal("50.00 FPS", fps.text);
		Assert.Equal(Color.green, fps.material.color);
		// Screen.height is 1920 in the stub, so the font size must be 96.
		Assert.Equal(1920 / 20, fps.fontSize);
		Animator animator = s.Get<Animator>("GirlFinal");
		// IK weights are keyed by foot and a flag. With IK on, the right foot's weight is 1 and
		// the left foot's IK position follows LeftFootTarget's x.
		Assert.Equal(1f, animator.ikWeights[(AvatarIKGoal.RightFoot, true)]);
		Assert.Equal(s.Find("GirlFinal/LeftFootTarget").transform.position.x, animator.ikPositions[AvatarIKGoal.LeftFoot].x);
		s.Get<IKScript>("GirlFinal").ikActive = false;
		s.Run("wait 0.1");
		// Turning ikActive off drops the left foot's weight to 0 within 0.1 seconds.
		Assert.Equal(0f, animator.ikWeights[(AvatarIKGoal.LeftFoot, false)]);
		Assert.Equal("١٢٣ ﻢﻟﺎﻌﻟﺎﺑ ﺎﺒﺣﺮﻣ", s.Get<TextMesh>("Arabic3DText").text);
		Assert.Equal("ﻢﻜﻴﻠﻋ ﻡﻼﺴﻟﺍ", s.Get<GUIText>("ArabicGUIText").text);
		Assert.EndsWith("Will appear correctly as:\nﻪﻟﺇ ﻻ", s.Get<GUIText>("ArabicExample").text);
	}
}
