/*
 * Tests the game's data rules and UI flows. The first three tests build data objects directly,
 * while the rest start a Session, drive the main scene with click, wait, slide, key and send
 * commands, and then check scene objects, saved files and the captured log. Each Session gets a
 * new data folder and is disposed by its using declaration. Static state such as Parser.saveIndex
 * and GlobalVariables.isUnlockAll is set inside the tests, which is why parallel test runs are
 * switched off.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	/// <summary>
	/// The tip string lists the tip modes a model offers. The tests below pick or reject modes
	/// against its letters.
	/// </summary>
	static HairModelItem Model(string tip) { return new HairModelItem { name = "M", tip = tip }; }

	[Fact]
	public void TipModes_LooseShortAndPony()
	{
		var loose = new LooseItem();
		loose.baseHair.SetItem(Model("ABP"));
		// "ABP" contains B, so the request is kept. C is absent, and the item is expected to fall
		// back to the first letter, A.
		loose.SetMode("B");
		Assert.Equal("B", loose.tipMode);
		loose.SetMode("C");
		Assert.Equal("A", loose.tipMode);

		var shortItem = new ShortItem();
		// An empty tip string gives an empty mode. Setting "AB" afterwards selects the first
		// letter, A.
		shortItem.SetBaseHair(Model(""));
		Assert.Equal("", shortItem.tipMode);
		shortItem.SetBaseHair(Model("AB"));
		Assert.Equal("A", shortItem.tipMode);
		shortItem.SetMode("B");
		Assert.Equal("B", shortItem.tipMode);
		// An empty request is treated like any letter not in the tip, falling back to A.
		shortItem.SetMode("");
		Assert.Equal("A", shortItem.tipMode);

		var pony = new PonyItem();
		// A tail tip of "P" is expected to give the two-letter mode "DP", while "BP" gives B.
		// SetModeTail follows the same pattern.
		pony.SetTail(Model("P"));
		Assert.Equal("DP", pony.tipMode);
		pony.SetTail(Model("BP"));
		Assert.Equal("B", pony.tipMode);
		pony.SetModeTail("P");
		Assert.Equal("DP", pony.tipMode);
		pony.SetModeTail("C");
		Assert.Equal("B", pony.tipMode);
		// Setting a bun with tip "A" switches the pony mode back to "DP".
		pony.SetBun(Model("A"));
		Assert.Equal("DP", pony.tipMode);
		// With the bun's tip emptied directly, SetModeBun finds no letters and the expected mode
		// is empty.
		pony.bun.tip = "";
		pony.SetModeBun("A");
		Assert.Equal("", pony.tipMode);
		// Unlike ShortItem, a tail with an empty tip is expected to throw IndexOutOfRangeException
		// instead of giving an empty mode.
		Assert.Throws<IndexOutOfRangeException>(() => pony.SetTail(Model("")));
	}

	[Fact]
	public void HairItem_TipVertexAndAngleFollowTheActiveMode()
	{
		GirlData data = new GirlData();
		data.hairItem.looseItem.baseHair.SetItem(new HairModelItem { tip = "AB", headwrapAngle = 10 });
		data.hairItem.looseItem.vertexColor = "-1";
		data.hairItem.ponyItem.tail.SetItem(new HairModelItem { tip = "P", headwrapAngle = 15 });
		// activeMode picks which part supplies the tip, vertex colour and headwrap angle. "Bang"
		// reads the loose base hair, giving ("AB", "-1", 10).
		data.hairItem.activeMode = "Bang";
		Assert.Equal(("AB", "-1", 10), (data.hairItem.GetTipHairModelItem(), data.hairItem.GetVertexColor(), data.hairItem.GetHeadWrapAngle()));
		// "Tail_Front" reads the pony tail. Its vertex colour comes back as the text "null", not
		// the loose item's value.
		data.hairItem.activeMode = "Tail_Front";
		Assert.Equal(("P", "null", 15), (data.hairItem.GetTipHairModelItem(), data.hairItem.GetVertexColor(), data.hairItem.GetHeadWrapAngle()));
		// No bun was set, so the bun mode yields an empty tip.
		data.hairItem.activeMode = "Bun_Front";
		Assert.Equal("", data.hairItem.GetTipHairModelItem());
		GirlData copy = data.Copy();
		// Copy shares colour objects but duplicates the item objects. A colour changed through the
		// copy therefore also changes in the original.
		Assert.Same(data.hairItem.colorHairMain, copy.hairItem.colorHairMain);
		Assert.NotSame(data.hairItem.looseItem, copy.hairItem.looseItem);
	}

	[Fact]
	public void SkinData_NamesIndicesAndCopies()
	{
		var skin = new SkinData();
		// Every listed parameter name starts at zero.
		Assert.All(GlobalVariables.skinParamNames, n => Assert.Equal(0f, skin.GetParam(n)));
		SkinItem item = skin.SetParamGetIndex("NoseWide", 40f);
		// For NoseWide the returned item carries index 20, piercing index 19 and the new value.
		Assert.Equal((20, 19, 40f), (item.index, item.indexPiercing, item.value));
		var other = new SkinData { texName = "FaceAsianTexture" };
		other.SetParam("NoseWide", 5f);
		// SetSkinData takes the other data's values and texture name, but the NoseWide index stays
		// 20.
		skin.SetSkinData(other);
		Assert.Equal((5f, 20, "FaceAsianTexture"), (skin.GetParam("NoseWide"), skin.GetIndex("NoseWide"), skin.texName));
		// A name missing from the parameter table throws KeyNotFoundException.
		Assert.Throws<KeyNotFoundException>(() => skin.SetParam("Nose", 1f));
	}

	[Fact]
	public void SavedDesign_ReadsBackTheSame()
	{
		using var s = new Session();
		s.OpenMenu("HairTypePanel");
		// Selects the Bun type, then Bun_Front, then the second hair in the list, then the fourth
		// main colour.
		s.Run("click Canvas/HairTypePanel/HairTypes/Bun", "wait 1", "click Canvas/HairTypePanel/HairTypes/Bun_Front", "wait 1", "click Canvas/HairTypePanel/HairList/Content/ButtonEmpty(Clone)[1]");
		s.Run("click Canvas/HairTypePanel/Next", "click Canvas/HairColorMenu/HairColMain", "wait 1", "click Canvas/HairColorMenu/ColorList/Content/ButtonEmpty(Clone)[3]");
		GirlData girl = Aplikacija.girlGlobal.girlData;
		girl.skinData.SetParam("ChinShape", 12.5f);
		// The save goes to SakaSave7.xml, the file read back below.
		Parser.saveIndex = 7;
		// Saved on a device whose decimal separator is a comma.
		CultureInfo culture = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		// The save runs under a culture whose decimal separator is a comma. The culture is
		// restored before reading, so 12.5 must parse correctly when read under another culture.
		CultureInfo.CurrentCulture = comma;
		Parser.SaveXMLDesign();
		CultureInfo.CurrentCulture = culture;
		GirlData read = Parser.ReadXMLDesign(File.ReadAllText(Path.Combine(s.DataPath, "Save/XML/SakaSave7.xml")));
		Assert.Equal("Bun_Front", read.hairItem.activeMode);
		Assert.Equal(("Bun1", "Front1", girl.hairItem.ponyItem.tipMode), (read.hairItem.ponyItem.bun.name, read.hairItem.ponyItem.front.name, read.hairItem.ponyItem.tipMode));
		Assert.Equal(girl.hairItem.colorHairMain.color, read.hairItem.colorHairMain.color);
		Assert.Equal(girl.hairItem.colorHairRed.idColor, read.hairItem.colorHairRed.idColor);
		Assert.Equal(12.5f, read.skinData.GetParam("ChinShape"));
		Assert.Equal(girl.hatItem.colorSecond.color, read.hatItem.colorSecond.color);
		Assert.Equal(girl.glassesItem.colorGlasses.color, read.glassesItem.colorGlasses.color);
	}

	[Fact]
	public void Colours_CatalogueIn0To255SavedIn0To1AndBoughtOnesFree()
	{
		using var s = new Session();
		// The third Hair_RGB entry is stored as 0–255 channels. 20 becomes 20/255, and the entry
		// costs 10.
		var black = (ColorID)Parser.GetCategoryShop("Hair_RGB")[2];
		Assert.Equal(new Color(20 / 255f, 20 / 255f, 20 / 255f, 1f), black.color);
		Assert.Equal(10, black.price);
		var glass = (ColorID)Parser.GetCategoryShop("Glasses_RGB_Second")[0];
		// This glasses colour has alpha 0.
		Assert.Equal(0f, glass.color.a);
		PlayerPrefs.SetInt("hair_black", 1);
		// Once the hair_black preference is set, rereading the shop prices that colour at 0.
		Parser.ReadXMLShopItems();
		Assert.Equal(0, ((ColorID)Parser.GetCategoryShop("Hair_RGB")[2]).price);
		Parser.saveIndex = 9;
		Parser.SaveXMLDesign();
		XElement design = XElement.Parse(File.ReadAllText(Path.Combine(s.DataPath, "Save/XML/SakaSave9.xml")));
		design.Element("Hair").Element("COLOR_Main").SetAttributeValue("red", "0.5");
		// Saved colours are read as 0–1 values: a red of "0.5" comes back as 0.5, not 0.5/255.
		Assert.Equal(0.5f, Parser.ReadXMLDesign(design.ToString()).hairItem.colorHairMain.color.r);
	}

	[Fact]
	public void SavedList_DatesIndicesAndDeletes()
	{
		using var s = new Session();
		// A fresh session starts with SaveIndex 2. SetSaveIndex takes 2 for the current save and
		// stores 3 for the next.
		Assert.Equal(2, PlayerPrefs.GetInt("SaveIndex"));
		Parser.SetSaveIndex();
		Assert.Equal((2, 3), (Parser.saveIndex, PlayerPrefs.GetInt("SaveIndex")));
		Parser.ReadXMLsavedDesign("<saves><saveItem indexName=\"5\" userName=\"save_5\" date=\"-\"/></saves>");
		// A date of "-" reads as year 2000.
		Assert.Equal(2000, ((SaveItem)Parser.listSaveItem[0]).date.Year);
		Parser.AddSaveItemXML();
		// AddSaveItemXML puts the new save, index 2, first in the list.
		Assert.Equal(2, ((SaveItem)Parser.listSaveItem[0]).indexName);
		string file = Path.Combine(s.DataPath, "Save/XML/SavedItems.xml");
		// The older entry keeps its "-" date in the file, while the new entry gets the current
		// year.
		Assert.Contains("date=\"-\"", File.ReadAllText(file));
		Parser.ReadXMLsavedDesign(File.ReadAllText(file));
		Assert.Equal((2, 5), (((SaveItem)Parser.listSaveItem[0]).indexName, ((SaveItem)Parser.listSaveItem[1]).indexName));
		Assert.Equal(DateTime.Now.Year, ((SaveItem)Parser.listSaveItem[0]).date.Year);
		// A new SaveItem with the same index and name is not found. The log message appears and
		// both entries stay.
		Parser.DeleteSaveItemXML(new SaveItem(5, "save_5", DateTime.Now));
		Assert.Contains("Ovaj save item ne postoji", s.Log);
		Assert.Equal(2, Parser.listSaveItem.Count);
	}

	[Fact]
	public void YesNoPopup_ListenerStates()
	{
		using var s = new Session();
		PopUpYesNo popUp = s.Get<PopUpYesNo>("Canvas/PopUpYesNo");
		s.Find("Canvas/PopUpYesNo").SetActive(true);
		popUp.SetPopUp("deleteSave");
		// Without a chosen item, Yes in deleteSave mode only logs the message.
		Assert.Contains("Item za brisanje nije upisan", s.Run("click Canvas/PopUpYesNo/Yes"));
		// Persistent listener 1 is switched off. The unknown key "resetAll" is only logged, and
		// Yes then closes the popup without reaching the delete path.
		popUp.btnYes.onClick.SetPersistentListenerState(1, UnityEngine.Events.UnityEventCallState.Off);
		popUp.SetPopUp("resetAll");
		Assert.Contains("Ne postoji kljuc -resetAll-", s.Log);
		Assert.DoesNotContain("Item za brisanje", s.Run("click Canvas/PopUpYesNo/Yes"));
		Assert.False(s.Get<Animator>("Canvas/PopUpYesNo").GetBool("IsOpen"));
		// Setting deleteSave again is expected to bring the delete message back.
		popUp.SetPopUp("deleteSave");
		Assert.Contains("Item za brisanje nije upisan", s.Run("click Canvas/PopUpYesNo/Yes"));
	}

	[Fact]
	public void BackKey_StatesAndTheLoadMenuReturn()
	{
		using var s = new Session();
		EscapeButton escape = s.Get<EscapeButton>("EscapeButton");
		escape.StateToEscape = "nowhere";
		// An unknown state makes the back key do nothing that prints ShowMenu.
		Assert.DoesNotContain("ShowMenu", s.Run("key escape"));
		escape.StateToEscape = "popUpTemplate";
		escape.SetBackStateEscape();
		Assert.Equal("popUpTemplate", escape.StateToEscape);
		s.Run("click Canvas/MainMenu/Load", "wait 1");
		escape.StateToEscape = "popUpTemplate";
		// Once the Load menu is open, SetBackStateEscape replaces popUpTemplate with loadMenu.
		escape.SetBackStateEscape();
		Assert.Equal("loadMenu", escape.StateToEscape);
		// Back from the load menu reopens the main menu and sets the state to exit.
		s.Run("key escape");
		Assert.True(s.Get<Menu>("Canvas/MainMenu").IsOpen);
		Assert.Equal("exit", escape.StateToEscape);
	}

	[Fact]
	public void MenuManager_ShowMenuHistoryAndOpenToggle()
	{
		using var s = new Session();
		MenuManager menus = s.Get<MenuManager>("Canvas");
		Menu options = s.Get<Menu>("Canvas/OptionsMenu");
		s.Run("click Canvas/MainMenu/Options");
		// Opening Options records MainMenu as the last menu.
		Assert.Equal("MainMenu", menus.LastMenu.name);
		// Showing the already open menu again leaves LastMenu unchanged.
		menus.ShowMenu(options);
		Assert.Equal("MainMenu", menus.LastMenu.name);
		menus.ShowLastMenu();
		Assert.Equal((true, false), (s.Get<Menu>("Canvas/MainMenu").IsOpen, options.IsOpen));
		Animator popUp = s.Get<Animator>("Canvas/SharePopUp");
		// PlayOpenAnimation toggles IsOpen: the first call opens and activates, the second closes.
		menus.PlayOpenAnimation(popUp);
		Assert.True(popUp.GetBool("IsOpen") && s.Active("Canvas/SharePopUp"));
		menus.PlayOpenAnimation(popUp);
		Assert.False(popUp.GetBool("IsOpen"));
		// ShowLastAnimation reopens the last popup that was toggled.
		menus.ShowLastAnimation();
		Assert.True(popUp.GetBool("IsOpen"));
	}

	[Fact]
	public void FaceSliders_RangesAndTheReversedMouth()
	{
		using var s = new Session();
		s.OpenMenu("FaceCustomMenu");
		const string surgery = "Canvas/FaceCustomMenu/Panel/HairSurgeryPanel/";
		Slider slider = s.Get<Slider>(surgery + "SkinSlider");
		s.Run("click " + surgery + "MouthSmall");
		// MouthSmall sets a 0–40 range and shows 30.
		Assert.Equal((30f, 40f), (slider.value, slider.maxValue));
		s.Run("slide " + surgery + "SkinSlider 15");
		// The mouth is reversed: slider 15 stores 25, which fits 40 − 15, and the face blend shape
		// 7 gets the same 25.
		Assert.Equal(25f, Aplikacija.girlGlobal.girlData.skinData.GetParam("MouthSmall"));
		Assert.Equal(25f, s.Get<SkinnedMeshRenderer>("GirlFinal/Face").weights[7]);
		s.Run("click " + surgery + "CheeksRoundness", "slide " + surgery + "SkinSlider 80");
		// For CheeksRoundness, a slider value of 80 is expected to be stored as 50.
		Assert.Equal(50f, Aplikacija.girlGlobal.girlData.skinData.GetParam("CheeksRoundness"));
		Assert.True(s.Get<Button>(surgery + "MouthSmall").enabled);
		s.Run("click " + surgery + "ForheadSize");
		// ForheadSize resets the slider to a 0–100 range at 0.
		Assert.Equal((0f, 100f), (slider.value, slider.maxValue));
	}

	[Fact]
	public void ListItems_LocksThumbsAndUnlockAll()
	{
		using var s = new Session();
		// This is set before the menu opens so that the list is built with locks showing.
		GlobalVariables.isUnlockAll = false;
		s.OpenMenu("HatGlassesMenu");
		s.Run("click Canvas/HatGlassesMenu/Hats", "wait 1");
		const string list = "Canvas/HatGlassesMenu/AccessoryList/Content/ButtonEmpty(Clone)";
		Assert.Equal("NullThumb", s.Get<Image>(list + "[0]/Thumb").sprite.name);
		Assert.Equal("Hat2", s.Get<Image>(list + "[2]/Thumb").sprite.name);
		Assert.False(s.Active(list + "[1]/Lock"));
		Assert.True(s.Active(list + "[2]/Lock"));
		// The purchase message takes effect after a short wait. It hides the item lock and the
		// main menu offer, and stores the preference key.
		s.Get<ZenvirixCMS>("ZenvirixCMS").InAppPurchased("unlockAll");
		s.Run("wait 0.1");
		Assert.False(s.Active(list + "[2]/Lock"));
		Assert.False(s.Active("Canvas/MainMenu/UnlockAllHolder/UnlockAll"));
		Assert.True(PlayerPrefs.HasKey("unlockAll"));
	}

	[Fact]
	public void CmsMessages_OutOfFormatAreLoggedAndChangeNothing()
	{
		using var s = new Session();
		// A message missing its '#' part, or a date without a time, is logged as an exception.
		Assert.Contains("IndexOutOfRangeException", s.Run("send ZenvirixCMS ValueFromServer option#field"));
		Assert.Contains("FormatException", s.Run("send ZenvirixCMS CurrentTime 2026-12-13"));
		Assert.Contains("Trenutno vreme na serveru je: ", s.Run("send ZenvirixCMS CurrentTime 13.12.2026 10:11:12"));
		// The valid price is shown. The later malformed message is logged and leaves the price
		// text as it was.
		s.Run("send ZenvirixCMS PriceInApp unlockAll#1.99$");
		Assert.Contains("IndexOutOfRangeException", s.Run("send ZenvirixCMS PriceInApp unlockAll"));
		Assert.Equal("1.99$", s.Get<Text>("Canvas/MainMenu/UnlockAllHolder/UnlockAll/Price").text);
		// Of two ready messages, the last one decides the flag.
		s.Run("send ZenvirixCMS onCMSReady true", "send ZenvirixCMS onCMSReady false");
		Assert.False(ZenvirixCMS.cmsReady);
	}
}
