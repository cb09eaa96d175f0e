/*
 * Tests for the game's helper tools that have no in-game button: the thumbnail maker, the HelpTest
 * and HelpScript utilities and the scroll list helpers. Each test opens its own Session, which is
 * disposed when the test ends. Tests reach scene objects by hierarchy path through Find and Get,
 * and drive the UI with scripted Run commands such as "click" and "wait". Results are checked on
 * disk, in the scene and in PlayerPrefs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The thumbnail tool and the helpers that have no button in the game.</summary>
public class ToolTests
{
	[Fact]
	public void ThumbnailTool_WritesAPngForEveryItemAndEnds()
	{
		using var s = new Session(false);
		Program.MakeThumbs();
		// No coroutine may still be running once MakeThumbs returns, so its files can be checked
		// at once.
		Assert.Equal(0, Engine.runningCoroutines);
		Parser.ReadXMLShopItems();
		// The expected names come from the six hair categories plus the hat, glasses and headwrap
		// shops. Items named "null" are dropped, because no thumbnail is expected for them.
		var names = new[] { "Loose", "Bang", "Tail", "Bun", "Front", "Short" }.SelectMany(c => Parser.GetCategoryShop(c).Cast<HairModelItem>().Select(i => i.name))
			.Concat(Parser.GetCategoryShop("Hat").Cast<HatItem>().Select(i => i.name))
			.Concat(Parser.GetCategoryShop("Glasses").Cast<GlassesItem>().Select(i => i.name))
			.Concat(Parser.GetCategoryShop("Headwrap").Cast<HeadwrapItem>().Select(i => i.name))
			.Where(n => n != "null").ToList();
		foreach (string name in names) Assert.True(File.Exists(Path.Combine(s.DataPath, "Thumbs", name + ".png")), name);
		// A category name gets no file, so only item names produce thumbnails.
		Assert.False(File.Exists(Path.Combine(s.DataPath, "Thumbs", "Loose.png")));
		var png = new Texture2D(2, 2);
		png.LoadImage(File.ReadAllBytes(Path.Combine(s.DataPath, "Thumbs", "Hat1.png")));
		// The capture is as wide as the screen.
		Assert.Equal(Screen.width, png.width);
		// Hat1 is hidden again once the tool is done with it.
		Assert.False(s.Find("GirlFinal/Hats/Hat1").activeSelf);
	}

	[Fact]
	public void HelpTest_PlayerPrefsScreenshotAndNativeAdHolders()
	{
		using var s = new Session();
		HelpTest.SaveScreenShoot();
		// The screenshot goes into DataSave under a name matching scr_*.png, and exactly one such
		// file is expected.
		Assert.Single(Directory.GetFiles(Path.Combine(s.DataPath, "DataSave"), "scr_*.png"));
		HelpTest.AddHolders();
		Assert.NotNull(s.Find("Canvas/NativeAdsMasterHolder/NativeAdsScrollHolder"));
		Assert.Equal(new Vector2(0, -255), s.Get<RectTransform>("Canvas/MainMenu/Play/NativeAdsHolder").anchoredPosition);
		Transform face = s.Find("Canvas/FaceCustomMenu").transform;
		// The two last children of FaceCustomMenu must be NativeAdsHolder and then Next, in that
		// order.
		Assert.Equal(new[] { "NativeAdsHolder", "Next" }, new[] { face.GetChild(face.childCount - 2).name, face.GetChild(face.childCount - 1).name });
		Assert.NotNull(s.Get<Image>("Canvas/FaceCustomMenu/NativeAdsHolder/Stand"));
		Assert.Equal(-1200f, s.Get<RectTransform>("Canvas/FaceCustomMenu/Panel/HairSurgeryPanel").anchoredPosition.x);
		Assert.NotNull(s.Find("Canvas/HairTypePanel/HairTypes/NativeAdsHolder"));
		Assert.NotNull(s.Find("Canvas/ShareMenu/NativeAdsHolder"));
		HelpTest.RemoveHolders();
		// RemoveHolders must delete every holder that AddHolders created.
		foreach (string path in new[] { "Canvas/NativeAdsMasterHolder", "Canvas/MainMenu/Play/NativeAdsHolder", "Canvas/FaceCustomMenu/NativeAdsHolder", "Canvas/HairTypePanel/HairTypes/NativeAdsHolder", "Canvas/ShareMenu/NativeAdsHolder" })
		{
			Assert.Null(Commands.Find(path));
		}
		// The session start is expected to have set isFirstStart.
		Assert.True(PlayerPrefs.HasKey("isFirstStart"));
		HelpTest.ResetPlayerPrefs();
		Assert.False(PlayerPrefs.HasKey("isFirstStart"));
		PlayerPrefs.SetInt("SoundOn", 1);
		// TextCenaChange has its own reset, which must clear keys set after the session began.
		s.Find("Aplikacija").AddComponent<TextCenaChange>().ResetPlayerPrefs();
		Assert.False(PlayerPrefs.HasKey("SoundOn"));
	}

	[Fact]
	public void HelpScript_BlockersTagsAndActivation()
	{
		using var s = new Session();
		HelpScript help = s.Get<HelpScript>("Aplikacija");
		// GUI elements under Canvas get the blocker component, but RotationPanel does not.
		help.AddScirptToGuiELements(s.Find("Canvas"));
		Assert.NotNull(s.Get<ScrollBarDisableRotOfModel>("Canvas/MainMenu/Options"));
		Assert.NotNull(s.Get<ScrollBarDisableRotOfModel>("Canvas/FaceCustomMenu/Panel/HairSurgeryPanel/SkinSlider"));
		Assert.Null(s.Get<ScrollBarDisableRotOfModel>("Canvas/RotationPanel"));
		// A pointer down alone sets disableGUI, and the full click that follows clears it.
		s.Get<ScrollBarDisableRotOfModel>("Canvas/MainMenu/Options").OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
		Assert.True(GlobalVariables.disableGUI);
		s.Run("click Canvas/MainMenu/Options");
		Assert.False(GlobalVariables.disableGUI);
		help.EditTagToGuiELements(s.Find("Canvas/OptionsMenu"), "OptionsAd");
		// After the retag, clicking Rate passes the new tag to the Android startAction call.
		Assert.Contains("AndroidJavaObject.Call: startAction(OptionsAd)", s.Run("wait 1", "click Canvas/OptionsMenu/Rate"));
		help.SetActiveAllObject(s.Find("GirlFinal/Hats"), true, "hair_holder");
		Assert.True(s.Find("GirlFinal/Hats/Hat1").activeSelf && s.Find("GirlFinal/Hats/Hat2").activeSelf);
	}

	[Fact]
	public void ScrollHelpers_TestListCreationAndClickActionSwitches()
	{
		using var s = new Session();
		s.OpenMenu("HairTypePanel");
		Scroll scroll = s.Get<Scroll>("Canvas/HairTypePanel/HairList/Content");
		// Test(3) spawns three empty buttons, which are counted after a short wait.
		scroll.Test(3);
		s.Run("wait 0.1");
		Assert.Equal(3, s.Find("Canvas/HairTypePanel/HairList/Content").transform.Cast<Transform>().Count(t => t.name == "ButtonEmpty(Clone)"));
		Assert.IsType<List<HatItem>>(s.Get<ScrollManager>("Canvas/HairTypePanel/HairList/Content").createList(typeof(HatItem)));

		// Going through the creation menus and saving gives the load list a row.
		s.Run("click Canvas/HairTypePanel/Next", "click Canvas/HairColorMenu/Next", "click Canvas/HatGlassesMenu/Next", "click Canvas/ShareMenu/Save", "wait 1", "click Canvas/ShareMenu/MainMenu", "wait 1");
		s.Run("click Canvas/MainMenu/Load", "wait 1");
		ScrollItemLoad row = s.Get<ScrollItemLoad>("Canvas/LoadMenu/LoadList/Content/ButtonEmpty(Clone)");
		// Action index 1 is turned off, so Delete opens no popup until setOnOnClickAction(1) turns
		// it back on.
		row.setOffOnClickAction(1);
		s.Run("click Canvas/LoadMenu/LoadList/Content/ButtonEmpty(Clone)/Delete");
		Assert.False(s.Active("Canvas/PopUpYesNo"));
		row.setOnOnClickAction(1);
		s.Run("click Canvas/LoadMenu/LoadList/Content/ButtonEmpty(Clone)/Delete");
		Assert.True(s.Active("Canvas/PopUpYesNo"));
	}
}
