/*
 * Builds the scenes in code before Engine.Load runs. Go makes plain objects and Ui makes UI
 * objects with a RectTransform, and small helpers assemble buttons, menus, lists and skinned
 * meshes from them. BuildGirl creates the character and one inactive mesh for each model name the
 * shop catalogue can ask for. Those names come from catalogue data and from the tip modes the item
 * classes compute. BuildMain wires the scripts' public fields and the buttons' persistent
 * listeners; BuildThumbs reuses BuildGirl for the thumbnail tool. BuildGirl sets
 * accessoryMaterials and BuildMain reads them, so BuildGirl must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, as the Unity editor would load them: every object that the
/// scripts look up, every public field that they read wired as the inspector would, and buttons
/// wired by persistent listeners to their handlers.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Components are created together with the object and parenting follows. With a null parent
	/// the object stays top-level, as every named root in BuildMain does.
	/// </summary>
	static GameObject Go(string name, Transform parent, params Type[] types)
	{
		var g = new GameObject(name, types);
		if (parent != null) g.transform.SetParent(parent);
		return g;
	}

	static GameObject Ui(string name, Transform parent, params Type[] types)
	{
		// RectTransform is always first in the list, ahead of the caller's types.
		return Go(name, parent, new[] { typeof(RectTransform) }.Concat(types).ToArray());
	}

	static Text Label(string name, Transform parent, string text, Font font)
	{
		// Each label is its own child object holding a Text. BuildMain names most of them "Text",
		// so a button's caption sits at the path "<button>/Text".
		Text t = Ui(name, parent, typeof(Text)).GetComponent<Text>();
		t.text = text;
		t.font = font;
		return t;
	}

	/// <summary>A button whose first child is its selection marker.</summary>
	static Button MarkedButton(string name, Transform parent)
	{
		// The marker is the button's first child, named "Selected". ColorButton adds "ColorTag"
		// after it, as the second child.
		Button b = Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
		Ui("Selected", b.transform, typeof(Image));
		return b;
	}

	static Button PlainButton(string name, Transform parent)
	{
		return Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
	}

	/// <summary>A colour button: its marker, and the swatch child "ColorTag".</summary>
	static Button ColorButton(string name, Transform parent)
	{
		Button b = MarkedButton(name, parent);
		Ui("ColorTag", b.transform, typeof(Image));
		return b;
	}

	/// <summary>
	/// Listeners are matched by method name and get the optional argument. A property setter is
	/// named in its compiled form, as State in BuildMain does with set_StateToEscape.
	/// </summary>
	static void On(Button b, UnityEngine.Object target, string method, object argument = null)
	{
		b.onClick.AddPersistentListener(target, method, argument);
	}

	static Animator OpenAnimator(GameObject g)
	{
		// Reuses the Animator that MakeMenu already added, or adds one. The controller turns the
		// IsOpen bool into a state name: true gives "Open" and false gives "Closed".
		Animator a = g.GetComponent<Animator>() ?? g.AddComponent<Animator>();
		a.controller = x => x.GetBool("IsOpen") ? "Open" : "Closed";
		return a;
	}

	static Menu MakeMenu(string name, Transform canvas, bool active = false)
	{
		// Each menu is a canvas child holding an Animator, a CanvasGroup and a Menu. It is
		// deactivated unless active is true, so in BuildMain only MainMenu starts active.
		GameObject g = Ui(name, canvas, typeof(Animator), typeof(CanvasGroup), typeof(Menu));
		OpenAnimator(g);
		g.SetActive(active);
		return g.GetComponent<Menu>();
	}

	static Material Mat(string name) { return new Material { name = name }; }

	static SkinnedMeshRenderer Mesh(string name, Transform parent, params Material[] materials)
	{
		var r = Go(name, parent, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
		r.sharedMaterials = materials;
		return r;
	}

	/// <summary>A list: ScrollRect with its scrollbar, and Content holding the ButtonEmpty template.</summary>
	static GameObject ListContent(string name, Transform parent, bool vertical, params Type[] contentTypes)
	{
		// Vertical lists start their scrollbar at 1 and horizontal ones at 0, and only the
		// matching ScrollRect field is set. The returned Content object carries the list's scripts
		// and holds its items.
		GameObject list = Ui(name, parent, typeof(ScrollRect));
		Scrollbar bar = Ui("Scrollbar", list.transform, typeof(Scrollbar)).GetComponent<Scrollbar>();
		bar.value = vertical ? 1f : 0f;
		ScrollRect rect = list.GetComponent<ScrollRect>();
		if (vertical) rect.verticalScrollbar = bar;
		else rect.horizontalScrollbar = bar;
		return Ui("Content", list.transform, contentTypes);
	}

	static void ItemTemplate(Transform content)
	{
		// ButtonEmpty, with its Thumb, Lock and Text parts, is the only item under Content when
		// the scene is built.
		GameObject empty = PlainButton("ButtonEmpty", content).gameObject;
		Ui("Thumb", empty.transform, typeof(Image));
		Ui("Lock", empty.transform, typeof(Image));
		Ui("Text", empty.transform, typeof(Text));
	}

	static ScrollManager ShopList(string name, Transform parent, Sprite model)
	{
		// Shop lists are horizontal. Content gets Scroll and ScrollManager, and the given frame
		// sprite becomes spriteModel.
		GameObject content = ListContent(name, parent, false, typeof(Scroll), typeof(ScrollManager));
		ItemTemplate(content.transform);
		ScrollManager manager = content.GetComponent<ScrollManager>();
		manager.spriteModel = model;
		return manager;
	}

	static Sprite Blank(string name)
	{
		// Every blank is a 4x4 texture with a sprite covering all of it and a zero pivot; only the
		// name differs.
		Sprite s = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
		s.name = name;
		return s;
	}

	static IEnumerable<HairModelItem> Items(string category)
	{
		// Catalogue entries named "null" are left out, so no model is built for them.
		return Parser.GetCategoryShop(category).Cast<HairModelItem>().Where(i => i.name != "null");
	}

	/// <summary>The tip modes that the tip buttons A, B, C, D and P give an item, by the data classes' own rules.</summary>
	static IEnumerable<string> TipModes(string category, HairModelItem item)
	{
		// For each of the five letters, a fresh item object is given the base item and the letter,
		// and its resulting tipMode is yielded. So each item returns five modes, possibly
		// repeated. A new object per letter keeps one letter's mode from carrying into the next.
		// Any category other than Loose, Short and Tail is handled as Bun.
		foreach (char button in "ABCDP")
		{
			string tip = button.ToString();
			switch (category)
			{
				case "Loose":
					var loose = new LooseItem();
					loose.baseHair.SetItem(item);
					loose.SetMode(tip);
					yield return loose.tipMode;
					break;
				case "Short":
					var shortItem = new ShortItem();
					shortItem.SetBaseHair(item);
					shortItem.SetMode(tip);
					yield return shortItem.tipMode;
					break;
				case "Tail":
					var tail = new PonyItem();
					tail.SetTail(item);
					tail.SetModeTail(tip);
					yield return tail.tipMode;
					break;
				default:
					var bun = new PonyItem();
					bun.SetBun(item);
					bun.SetModeBun(tip);
					yield return bun.tipMode;
					break;
			}
		}
	}

	/// <summary>
	/// The front's name gets the pony mode appended when its tip contains that mode. Otherwise it
	/// gets tip[0], or nothing when tip is empty. An empty mode never matches. Example: name "F1"
	/// with mode "B" found in its tip gives "F1B".
	/// </summary>
	static string FrontName(HairModelItem front, string tipMode)
	{
		string name = front.name;
		if (front.tip.Contains(tipMode) && tipMode.Length > 0) return name + tipMode;
		return front.tip.Length > 0 ? name + front.tip[0] : name;
	}

	/// <summary>The hat, glasses and headwrap models' main and second materials.</summary>
	static Material[] accessoryMaterials;

	/// <summary>GirlFinal: hair models from the catalogue, accessories, face, body and dresses.</summary>
	public static GameObject BuildGirl(Material matHair)
	{
		// The catalogue is read first, since every model name below comes from it.
		Parser.ReadXMLShopItems();
		GameObject girl = Go("GirlFinal", null, typeof(Animator), typeof(IKScript));
		girl.transform.localEulerAngles = new Vector3(0f, 195f, 0f);
		IKScript ik = girl.GetComponent<IKScript>();
		ik.ikActive = true;
		ik.rightFootObj = Go("RightFootTarget", girl.transform).transform;
		ik.rightFootObj.localPosition = new Vector3(0.1f, 0f, 0f);
		ik.leftFootObj = Go("LeftFootTarget", girl.transform).transform;
		ik.leftFootObj.localPosition = new Vector3(-0.1f, 0f, 0f);

		// Hair, Ponytail and Ponytail's Back, Base and Front children are all tagged hair_holder.
		// Headwraps, Hats and Glasses get the same tag further down.
		GameObject hair = Go("Hair", girl.transform, typeof(HairManager));
		hair.tag = "hair_holder";
		Transform ponytail = Go("Ponytail", hair.transform).transform;
		ponytail.tag = "hair_holder";
		Transform back = Go("Back", ponytail).transform, baseHolder = Go("Base", ponytail).transform, front = Go("Front", ponytail).transform;
		back.tag = baseHolder.tag = front.tag = "hair_holder";

		// Model skips a name its parent already has, so repeated modes or shared names build only
		// one mesh. Each model starts inactive. When no materials are given, it uses matHair.
		void Model(string name, Transform parent, string tag, params Material[] materials)
		{
			if (parent.Find(name) != null) return;
			GameObject m = Mesh(name, parent, materials.Length > 0 ? materials : new[] { matHair }).gameObject;
			m.tag = tag;
			m.SetActive(false);
		}
		// Loose and short models by base name, vertex colour ("" or "-1", the vertex buttons' values) and tip mode.
		foreach (string category in new[] { "Loose", "Short" })
		{
			foreach (HairModelItem item in Items(category))
			{
				foreach (string mode in TipModes(category, item))
				{
					// Example: an item "L1" whose letters give modes "A" and "B" builds L1A,
					// L1-1A, L1B and L1-1B, all directly under Hair.
					Model(item.name + mode, hair.transform, "Untagged");
					Model(item.name + "-1" + mode, hair.transform, "Untagged");
				}
			}
		}
		// Bangs get no mode or vertex suffix, so there is one model per catalogue name.
		foreach (HairModelItem bang in Items("Bang")) Model(bang.name, hair.transform, "hair_bangs");
		// The set collects every mode that any tail or bun item produces, without repeats. Base
		// and front models are built for each of these modes.
		var ponyModes = new HashSet<string>();
		foreach (var (category, tag) in new[] { ("Tail", "hair_pony_tail"), ("Bun", "hair_pony_bun") })
		{
			foreach (HairModelItem item in Items(category))
			{
				foreach (string mode in TipModes(category, item))
				{
					ponyModes.Add(mode);
					// Tail and bun models go under Back, each with its category's tag.
					Model(item.name + mode, back, tag);
				}
			}
		}
		// A one-character mode gets "P" before it, so "A" gives "HairBasePA". A longer mode is
		// appended as is, so "AB" gives "HairBaseAB", and an empty mode gives "HairBase".
		foreach (string mode in ponyModes) Model("HairBase" + (mode.Length == 1 ? "P" : string.Empty) + mode, baseHolder, "Untagged");
		foreach (HairModelItem item in Items("Front"))
		{
			// Each front item gets one model per pony mode, named by FrontName. Modes that give
			// the same name share one model.
			foreach (string mode in ponyModes) Model(FrontName(item, mode), front, "hair_pony_front");
		}

		Transform head = girl.transform;
		// Each joint is created under the previous one, so head ends as Headwraps at the bottom of
		// the chain. BuildThumbs finds it by this same path.
		foreach (string joint in "Girl_MASTER/JOINTS/Hips/Spine/Chest/Clavical/Neck/Head/Headwraps".Split('/')) head = Go(joint, head).transform;
		head.tag = "hair_holder";
		Transform hats = Go("Hats", girl.transform).transform, glasses = Go("Glasses", girl.transform).transform;
		hats.tag = glasses.tag = "hair_holder";
		// The order fixes the indexes used below and in BuildMain: 0 and 1 for hats, 2 and 3 for
		// glasses, 4 and 5 for headwraps.
		accessoryMaterials = new[] { "Hat", "HatSecond", "GlassesFrame", "GlassesGlass", "Headwrap", "HeadwrapSecond" }.Select(Mat).ToArray();
		// Skip(1) leaves out the first entry of each accessory category, so no model is built for
		// it.
		foreach (HatItem item in Parser.GetCategoryShop("Hat").Cast<HatItem>().Skip(1)) Model(item.name, hats, "hat", accessoryMaterials[0], accessoryMaterials[1]);
		foreach (GlassesItem item in Parser.GetCategoryShop("Glasses").Cast<GlassesItem>().Skip(1)) Model(item.name, glasses, "glasses", accessoryMaterials[2], accessoryMaterials[3]);
		foreach (HeadwrapItem item in Parser.GetCategoryShop("Headwrap").Cast<HeadwrapItem>().Skip(1)) Model(item.name, head, "headwrap", accessoryMaterials[4], accessoryMaterials[5]);

		// Face holds both FaceGeometry and FaceShader; BuildMain looks both up on the Face child.
		Mesh("Face", girl.transform, Mat("Face")).gameObject.AddComponent<FaceGeometry>().gameObject.AddComponent<FaceShader>();
		foreach (string part in new[] { "Face_Piercing", "EyeAltL", "EyeAltR", "Eyelashes" }) Mesh(part, girl.transform, Mat(part));
		Material body = Mat("Body");
		Mesh("Body01", girl.transform, body);
		// The two bodies share one material. Body02 and Dress2 start inactive, so Body01 and
		// Dress1 are the ones active at first.
		Mesh("Body02", girl.transform, body).gameObject.SetActive(false);
		Go("Dress1", girl.transform);
		Go("Dress2", girl.transform).SetActive(false);
		return girl;
	}

	/// <summary>The main scene: the editor, its menus and popups, and the managers.</summary>
	public static void BuildMain()
	{
		Go("UiCamera", null, typeof(Camera));
		Material matHair = Mat("Hair");
		GameObject girlFinal = BuildGirl(matHair);
		// Girl and HairShader sit on a separate root object, not on GirlFinal. They reach the
		// model only through the fields set below.
		GameObject girlObject = new GameObject("Girl");
		HairShader hairShader = girlObject.AddComponent<HairShader>();
		hairShader.matHair = matHair;
		// The accessory materials are taken by the index order set in BuildGirl.
		hairShader.matHats = new List<Material> { accessoryMaterials[0] };
		hairShader.matHatsSec = new List<Material> { accessoryMaterials[1] };
		hairShader.matGlasses = accessoryMaterials[2];
		hairShader.matGlassesSec = accessoryMaterials[3];
		hairShader.matHaedwrap = accessoryMaterials[4];
		hairShader.matHaedwrapSecond = accessoryMaterials[5];
		Girl girl = girlObject.AddComponent<Girl>();
		girl.hairShader = hairShader;
		// These lookups go by direct child name under GirlFinal, exactly as BuildGirl named them.
		girl.hairManager = girlFinal.transform.Find("Hair").GetComponent<HairManager>();
		girl.faceGeometry = girlFinal.transform.Find("Face").GetComponent<FaceGeometry>();
		girl.faceShader = girlFinal.transform.Find("Face").GetComponent<FaceShader>();
		girl.matEye = Mat("Eye");
		girl.matEyelashe = Mat("Eyelashes");
		girl.listDresses = new List<GameObject> { girlFinal.transform.Find("Dress1").gameObject, girlFinal.transform.Find("Dress2").gameObject };
		girl.listBodies = new List<GameObject> { girlFinal.transform.Find("Body01").gameObject, girlFinal.transform.Find("Body02").gameObject };

		GameObject background = Go("Background", null, typeof(MeshRenderer));
		background.GetComponent<MeshRenderer>().sharedMaterials = new[] { Mat("Background") };
		GameObject appLogo = Go("AppLogo", null);
		appLogo.SetActive(false);

		Font regular = new Font { name = "Regular" }, fallBack = new Font { name = "FallBack" }, korean = new Font { name = "Korean" };

		// Aplikacija, SaveManager and HelpScript share one object, and girl and aplikacija are
		// wired to point at each other.
		GameObject app = Go("Aplikacija", null, typeof(Aplikacija), typeof(SaveManager), typeof(HelpScript));
		Aplikacija aplikacija = app.GetComponent<Aplikacija>();
		girl.aplikacija = aplikacija;
		girl.helpScript = app.GetComponent<HelpScript>();
		aplikacija.girl = girl;
		aplikacija.background = background;
		aplikacija.rateUrlGooglePlay = "market://details?id=com.example.hairstudio";
		aplikacija.rateUrlAppStore = "itms-apps://itunes.apple.com/app/id000000000";
		aplikacija.nullThumb = Blank("NullThumb");

		// Every menu and popup below is a child of this root, so their command paths begin with
		// "Canvas/".
		GameObject canvasObject = Ui("Canvas", null, typeof(MenuManager));
		Transform canvas = canvasObject.transform;
		MenuManager menuManager = canvasObject.GetComponent<MenuManager>();
		aplikacija.menuManager = menuManager;

		GameObject escapeObject = Go("EscapeButton", null, typeof(EscapeButton));
		EscapeButton escape = escapeObject.GetComponent<EscapeButton>();
		escape.menuManger = menuManager;
		// State adds a listener that sets StateToEscape on the EscapeButton through its setter.
		// MenuButton builds a plain button under the parent menu that calls ShowMenu with the
		// target and then State.
		void State(Button b, string state) { On(b, escape, "set_StateToEscape", state); }
		Button MenuButton(string name, Menu parent, Menu target, string state)
		{
			Button b = PlainButton(name, parent.transform);
			On(b, menuManager, "ShowMenu", target);
			State(b, state);
			return b;
		}

		GameObject cmsObject = Go("ZenvirixCMS", null, typeof(ZenvirixCMS));
		ZenvirixCMS cms = cmsObject.GetComponent<ZenvirixCMS>();

		GameObject rotationPanel = Ui("RotationPanel", canvas, typeof(RotationGirl));
		Button viewNormal = PlainButton("ViewNormal", rotationPanel.transform);
		On(viewNormal, girl, "RotationNormal");
		Button viewTail = PlainButton("ViewTail", rotationPanel.transform);
		On(viewTail, girl, "RotationTail");
		GameObject rotationPointer = Ui("RotationPointer", canvas, typeof(Image));

		// Main menu
		Menu mainMenu = MakeMenu("MainMenu", canvas, true);
		// MainMenu is the only menu built active, and the manager is also given it as the current
		// menu.
		menuManager.CurrentMenu = mainMenu;
		Menu faceMenu = MakeMenu("FaceCustomMenu", canvas);
		Menu hairMenu = MakeMenu("HairTypePanel", canvas);
		Menu colorMenu = MakeMenu("HairColorMenu", canvas);
		Menu hatMenu = MakeMenu("HatGlassesMenu", canvas);
		Menu shareMenu = MakeMenu("ShareMenu", canvas);
		Menu loadMenu = MakeMenu("LoadMenu", canvas);
		Menu optionsMenu = MakeMenu("OptionsMenu", canvas);
		escape.load = loadMenu.gameObject;

		GameObject nativeObject = Go("NativeManager", null, typeof(NativeManager));
		NativeManager native = nativeObject.GetComponent<NativeManager>();

		// Play both shows the face menu and calls ShowFaceCustomMenuHolder, and SaveManager keeps
		// it as btnHairchanger.
		Button play = MenuButton("Play", mainMenu, faceMenu, "faceMorf");
		On(play, native, "ShowFaceCustomMenuHolder", true);
		app.GetComponent<SaveManager>().btnHairchanger = play;
		// Load gets its listeners further down, once the load list exists.
		Button load = PlainButton("Load", mainMenu.transform);
		MenuButton("Options", mainMenu, optionsMenu, "options");
		// LogIn gets its listener once FacebookManager is built.
		Button logIn = PlainButton("LogIn", mainMenu.transform);
		GameObject unlockHolder = Ui("UnlockAllHolder", mainMenu.transform);
		aplikacija.holdeUnlockAll = unlockHolder;
		aplikacija.btnUnlockAll = PlainButton("UnlockAll", unlockHolder.transform);
		On(aplikacija.btnUnlockAll, cms, "BuyUnlockAll");
		aplikacija.txtUnlockAll = Label("Price", aplikacija.btnUnlockAll.transform, "4.99$", regular);
		aplikacija.btnRemoveAds = PlainButton("RemoveAds", mainMenu.transform);
		On(aplikacija.btnRemoveAds, cms, "BuyRemoveAds");
		aplikacija.btnRestore = PlainButton("Restore", mainMenu.transform);
		On(aplikacija.btnRestore, cms, "Restore");
		Language_MainMenu langMain = mainMenu.gameObject.AddComponent<Language_MainMenu>();
		langMain.load = Label("Text", load.transform, "Load", regular);
		langMain.logIn = Label("Text", logIn.transform, "LOG IN", regular);
		langMain.btnLogIn = logIn;
		langMain.unlockAll = Label("Text", aplikacija.btnUnlockAll.transform, "UNLOCK ALL", regular);
		langMain.removeAds = Label("Text", aplikacija.btnRemoveAds.transform, "REMOVE ADS", regular);
		langMain.restore = Label("Text", aplikacija.btnRestore.transform, "RESTORE", regular);

		// Face type and face shape
		Transform surgery = Ui("HairSurgeryPanel", Ui("Panel", faceMenu.transform).transform).transform;
		// Each face button sets the face type and passes itself to SetModeButton. modeButtons
		// keeps the three in this order.
		var modeButtons = new List<Button>();
		foreach (string face in new[] { "FaceEuropeTexture", "FaceAfricanTexture", "FaceAsianTexture" })
		{
			Button b = MarkedButton(face, surgery);
			On(b, girl, "SetFaceType", face);
			On(b, aplikacija, "SetModeButton", b);
			modeButtons.Add(b);
		}
		aplikacija.modeButtons = modeButtons.ToArray();
		// The skin slider starts inactive and forwards value changes to ChangeFaceSkinSlider.
		// There is one skin button per name in GlobalVariables.skinParamNames, and each passes
		// itself to SetFaceSkinSlider.
		Slider slider = Ui("SkinSlider", surgery, typeof(Slider)).GetComponent<Slider>();
		slider.onValueChanged.AddPersistentListener(girl, "ChangeFaceSkinSlider");
		slider.gameObject.SetActive(false);
		aplikacija.skinSlider = slider;
		var skinButtons = new List<Button>();
		foreach (string param in GlobalVariables.skinParamNames)
		{
			Button b = MarkedButton(param, surgery);
			On(b, girl, "SetFaceSkinSlider", b);
			skinButtons.Add(b);
		}
		aplikacija.skinButtons = skinButtons.ToArray();
		// Several menus have a child named Back, so a command path must name the menu, e.g.
		// "Canvas/FaceCustomMenu/Back".
		Button faceBack = MenuButton("Back", faceMenu, mainMenu, "exit");
		escape.btnBackToMainMenu = faceBack;
		MenuButton("Next", faceMenu, hairMenu, "hairModel");

		// Hair styles, tips and vertex direction
		Transform hairTypes = Ui("HairTypes", hairMenu.transform).transform;
		// HairList is a child of HairTypePanel itself, not of HairTypes.
		ScrollManager hairList = ShopList("HairList", hairMenu.transform, Blank("ModelFrame"));
		var hairButtons = new List<Button>();
		// Each hair type button adds four listeners: it passes itself to SetHeadButton, sets the
		// general type, calls the Girl setter for that type, and reopens the list.
		foreach (var (type, setter) in new[] { ("Loose", "SetHairLooseCurrent"), ("Tail", "SetHairPonyTailCurrent"), ("Bun", "SetHairPonyBunCurrent"), ("Short", "SetHairShortCurrent") })
		{
			Button b = MarkedButton(type, hairTypes);
			On(b, aplikacija, "SetHeadButton", b);
			On(b, aplikacija, "SetTypeGeneral", type);
			On(b, girl, setter);
			On(b, hairList, "OpenScrollTypeGeneral");
			hairButtons.Add(b);
		}
		aplikacija.hairButtons = hairButtons.ToArray();
		var frontButtons = new List<Button>();
		// Front buttons set the general type and reopen the list, but have no SetHeadButton or
		// Girl setter listener.
		foreach (string type in new[] { "Bang", "Tail_Front", "Bun_Front" })
		{
			Button b = MarkedButton(type, hairTypes);
			On(b, aplikacija, "SetTypeGeneral", type);
			On(b, hairList, "OpenScrollTypeGeneral");
			frontButtons.Add(b);
		}
		aplikacija.frontButtons = frontButtons.ToArray();
		GameObject tipHolder = Ui("SideTipButtonHolder", hairMenu.transform);
		aplikacija.animSideTipButtonHolder = OpenAnimator(tipHolder);
		// Each tip button passes itself to SetModeHair, and the fields below look the buttons up
		// again by their letters.
		foreach (string tip in new[] { "A", "B", "C", "D", "P" })
		{
			Button b = PlainButton(tip, tipHolder.transform);
			On(b, girl, "SetModeHair", b);
		}
		aplikacija.btnA = tipHolder.transform.Find("A").GetComponent<Button>();
		aplikacija.btnB = tipHolder.transform.Find("B").GetComponent<Button>();
		aplikacija.btnC = tipHolder.transform.Find("C").GetComponent<Button>();
		aplikacija.btnD = tipHolder.transform.Find("D").GetComponent<Button>();
		aplikacija.btnP = tipHolder.transform.Find("P").GetComponent<Button>();
		aplikacija.btnVertexVertical = MarkedButton("VertexVertical", hairMenu.transform);
		// The vertical button passes "" and the horizontal one "-1", the same suffixes BuildGirl
		// puts in loose and short model names.
		On(aplikacija.btnVertexVertical, girl, "SetVertexMode", "");
		aplikacija.btnVertexHorizontal = MarkedButton("VertexHorizontal", hairMenu.transform);
		On(aplikacija.btnVertexHorizontal, girl, "SetVertexMode", "-1");
		Button hairBack = MenuButton("Back", hairMenu, faceMenu, "faceMorf");
		escape.btnBackToFaceMorf = hairBack;
		MenuButton("Next", hairMenu, colorMenu, "hairColor");

		// Hair colours
		ScrollManager colorList = ShopList("ColorList", colorMenu.transform, Blank("ColorFrame"));
		// The ColNum buttons pass 1 to 3, counting from one, while the array holds them at 0 to 2.
		Button[] colNum = new Button[3];
		for (int i = 1; i <= 3; i++)
		{
			colNum[i - 1] = PlainButton("ColNum" + i, colorMenu.transform);
			On(colNum[i - 1], aplikacija, "SetVertexColNum", i);
		}
		aplikacija.btnVertexColNum1 = colNum[0];
		aplikacija.btnVertexColNum2 = colNum[1];
		aplikacija.btnVertexColNum3 = colNum[2];
		// Each hair colour button passes itself to SetHairColorButton and opens the colour list
		// with its own list name.
		Button HairColor(string name, string list)
		{
			Button b = ColorButton(name, colorMenu.transform);
			On(b, aplikacija, "SetHairColorButton", b);
			On(b, colorList, "OpenScroll", list);
			return b;
		}
		aplikacija.btnHairColMain = HairColor("HairColMain", "Hair_Main_RGB");
		aplikacija.btnHairColRed = HairColor("HairColRed", "Hair_Red_RGB");
		aplikacija.btnHairColBlue = HairColor("HairColBlue", "Hair_Blue_RGB");
		Button colorBack = MenuButton("Back", colorMenu, hairMenu, "hairModel");
		escape.btnBackToHairModel = colorBack;
		MenuButton("Next", colorMenu, hatMenu, "hatGlasses");

		// Hats, glasses, headwraps, dresses and backgrounds
		ScrollManager accessoryList = ShopList("AccessoryList", hatMenu.transform, Blank("AccessoryFrame"));
		var hatButtons = new List<Button>();
		// Each hat, glasses and headwrap button passes itself to SetHatButton and opens the
		// accessory list on its category.
		foreach (var (name, list) in new[] { ("Hats", "Hat"), ("GlassesButton", "Glasses"), ("Headwraps", "Headwrap") })
		{
			Button b = MarkedButton(name, hatMenu.transform);
			On(b, aplikacija, "SetHatButton", b);
			On(b, accessoryList, "OpenScroll", list);
			hatButtons.Add(b);
		}
		aplikacija.hatButtons = hatButtons.ToArray();
		// Accessory colour buttons only open their list; they have no SetHatButton listener.
		Button AccessoryColor(string name, string list)
		{
			Button b = ColorButton(name, hatMenu.transform);
			On(b, accessoryList, "OpenScroll", list);
			return b;
		}
		aplikacija.btnHatColMain = AccessoryColor("HatColMain", "Hat_RGB");
		aplikacija.btnHatColSecond = AccessoryColor("HatColSecond", "Hat_RGB_Second");
		aplikacija.btnGlassesColFrame = AccessoryColor("GlassesColFrame", "Glasses_RGB");
		aplikacija.btnGlassesColGlass = AccessoryColor("GlassesColGlass", "Glasses_RGB_Second");
		aplikacija.btnHeadwrapColMain = AccessoryColor("HeadwrapColMain", "Headwrap_RGB");
		aplikacija.btnHeadwrapColSecond = AccessoryColor("HeadwrapColSecond", "Headwrap_RGB_Second");
		// Dress buttons pass their number as an int and background buttons as a string: "Dress1"
		// sends 1, "Bg1" sends "1".
		for (int i = 1; i <= 2; i++)
		{
			On(PlainButton("Dress" + i, hatMenu.transform), girl, "SetDress", i);
			On(PlainButton("Bg" + i, hatMenu.transform), aplikacija, "SetBackGround", i.ToString());
		}
		Button hatBack = MenuButton("Back", hatMenu, colorMenu, "hairColor");
		escape.btnBackToHairColor = hatBack;
		MenuButton("Next", hatMenu, shareMenu, "saveShare");
		// The three shop lists' Scroll components go in the order hair, colour, accessory.
		aplikacija.listScrollToRefresh = new Scroll[] { hairList.GetComponent<Scroll>(), colorList.GetComponent<Scroll>(), accessoryList.GetComponent<Scroll>() };

		// Save and share
		GameObject shareObject = Go("ShareManager", null, typeof(ShareManager));
		ShareManager shareManager = shareObject.GetComponent<ShareManager>();
		shareManager.appLogo = appLogo;
		shareManager.rotationPointer = rotationPointer;
		Button save = PlainButton("Save", shareMenu.transform);
		On(save, app.GetComponent<SaveManager>(), "SaveDesignFunc");
		Button shareButton = PlainButton("Share", shareMenu.transform);
		Button toMain = MenuButton("MainMenu", shareMenu, mainMenu, "exit");
		Button shareBack = MenuButton("Back", shareMenu, hatMenu, "hatGlasses");
		escape.btnBackToHatGlasses = shareBack;
		Language_MainShare langShare = shareMenu.gameObject.AddComponent<Language_MainShare>();
		langShare.share = Label("Text", shareButton.transform, "SHARE", regular);
		langShare.save = Label("Text", save.transform, "SAVE", regular);
		langShare.mainMenu = Label("Text", toMain.transform, "MAIN MENU", regular);

		GameObject sharePopUp = Ui("SharePopUp", canvas, typeof(DisableObject));
		Animator sharePopUpAnimator = OpenAnimator(sharePopUp);
		Image shareImage = Ui("Image", sharePopUp.transform, typeof(Image)).GetComponent<Image>();
		shareManager.uiImgShare = shareImage;
		// Share opens the picture popup, passes it the image, then sets the escape state.
		On(shareButton, menuManager, "PlayOpenAnimation", sharePopUpAnimator);
		On(shareButton, shareManager, "SetShareDesign", shareImage);
		State(shareButton, "sharePicture");
		GameObject shareTextPopUp = Ui("ShareTextPopUp", canvas, typeof(DisableObject));
		Animator shareTextAnimator = OpenAnimator(shareTextPopUp);
		shareManager.inputShareText = Ui("InputField", shareTextPopUp.transform, typeof(InputField)).GetComponent<InputField>();
		// Each target button calls ShareTo with "ShareTo" plus its name. Facebook and Twitter also
		// open the text popup and set the escape state; Instagram does not.
		foreach (string target in new[] { "Facebook", "Instagram", "Twitter" })
		{
			Button b = PlainButton(target, sharePopUp.transform);
			On(b, shareManager, "ShareTo", "ShareTo" + target);
			if (target == "Instagram") continue;
			On(b, menuManager, "PlayOpenAnimation", shareTextAnimator);
			State(b, "shareText");
		}
		Button sharePictureExit = PlainButton("Exit", sharePopUp.transform);
		On(sharePictureExit, menuManager, "PlayStopAnimation", sharePopUpAnimator);
		State(sharePictureExit, "saveShare");
		escape.btnSharePictureExit = sharePictureExit;
		Language_PopUpShare langPopUpShare = sharePopUp.AddComponent<Language_PopUpShare>();
		Button shareText = PlainButton("Share", shareTextPopUp.transform);
		// This Share button calls ShareTo with no argument.
		On(shareText, shareManager, "ShareTo");
		langPopUpShare.btnShare = Label("Text", shareText.transform, "Share", regular);
		Button shareTextExit = PlainButton("Exit", shareTextPopUp.transform);
		On(shareTextExit, menuManager, "PlayStopAnimation", shareTextAnimator);
		State(shareTextExit, "sharePicture");
		escape.btnShareTextExit = shareTextExit;

		// Saved designs, and the yes/no popup that deletes one
		GameObject popUpYesNo = Ui("PopUpYesNo", canvas, typeof(PopUpYesNo), typeof(DisableObject), typeof(Language_PopUpTemplate));
		Animator yesNoAnimator = OpenAnimator(popUpYesNo);
		PopUpYesNo yesNo = popUpYesNo.GetComponent<PopUpYesNo>();
		yesNo.textPitanje = Label("Text", popUpYesNo.transform, "", regular);
		yesNo.btnYes = PlainButton("Yes", popUpYesNo.transform);
		yesNo.textBtnYes = Label("Text", yesNo.btnYes.transform, "Yes", regular);
		// Yes closes the popup and then deletes the save. No closes it and calls
		// SetBackStateEscape.
		On(yesNo.btnYes, menuManager, "PlayStopAnimation", yesNoAnimator);
		On(yesNo.btnYes, yesNo, "DeleteSaveItem");
		Button no = PlainButton("No", popUpYesNo.transform);
		On(no, menuManager, "PlayStopAnimation", yesNoAnimator);
		On(no, escape, "SetBackStateEscape");
		escape.btnPopUpTemplateNo = no;

		// The load list is vertical. Its row template is a plain object with Images, Load and
		// Delete children, not a button like the shop template.
		GameObject loadContent = ListContent("LoadList", loadMenu.transform, true, typeof(ScrollLoad));
		ScrollLoad scrollLoad = loadContent.GetComponent<ScrollLoad>();
		GameObject row = Ui("ButtonEmpty", loadContent.transform);
		Transform images = Ui("Images", row.transform).transform;
		Ui("Loading", images, typeof(Animation));
		Ui("Image", images, typeof(Image));
		Label("Text", PlainButton("Load", row.transform).transform, "LOAD", regular);
		Button delete = PlainButton("Delete", row.transform);
		// Delete sets the popup up for deleteSave before opening it.
		On(delete, yesNo, "SetPopUp", "deleteSave");
		On(delete, menuManager, "PlayOpenAnimation", yesNoAnimator);
		State(delete, "popUpTemplate");
		// Load shows the load menu, opens its list, then sets the escape state.
		On(load, menuManager, "ShowMenu", loadMenu);
		On(load, scrollLoad, "OpenScroll");
		State(load, "loadMenu");
		Button loadExit = MenuButton("Exit", loadMenu, mainMenu, "exit");
		escape.btnLoadExit = loadExit;
		Language_Load langLoad = loadMenu.gameObject.AddComponent<Language_Load>();
		langLoad.exit = Label("Text", loadExit.transform, "BACK", regular);
		langLoad.scroll = loadContent;

		// Options: sound, languages, rate, privacy policy, purchases
		AplicationOption option = optionsMenu.gameObject.AddComponent<AplicationOption>();
		option.sprtSoundOn = Blank("SoundOn");
		option.sprtSoundOff = Blank("SoundOff");
		Button sound = PlainButton("Sound", optionsMenu.transform);
		On(sound, option, "SetSound");
		option.soundButton = sound.GetComponent<Image>();
		option.curentlanguageImage = Ui("CurrentLanguage", optionsMenu.transform, typeof(Image)).GetComponent<Image>();
		Transform languages = Ui("Languages", optionsMenu.transform).transform;
		option.btnLanguageHolder = languages;
		// Each language button gets a flag sprite named from its code and passes its own object to
		// SetLanguage.
		foreach (string code in new[] { "_eng", "_ar" })
		{
			Button b = PlainButton(code, languages);
			b.GetComponent<Image>().sprite = Blank("Flag" + code);
			On(b, option, "SetLanguage", b.gameObject);
		}
		Button rate = PlainButton("Rate", optionsMenu.transform);
		On(rate, option, "RateApp");
		Button optionsLogIn = PlainButton("LogIn", optionsMenu.transform);
		Language_Options langOptions = optionsMenu.gameObject.AddComponent<Language_Options>();
		langOptions.languages = Label("Text", languages, "LANGUAGES", regular);
		langOptions.rate = Label("Text", rate.transform, "RATE", regular);
		langOptions.logIn = Label("Text", optionsLogIn.transform, "LOG IN", regular);
		langOptions.btnLogIn = optionsLogIn;
		// The options menu repeats the main menu's three purchase actions on buttons of its own.
		On(PlainButton("BuyUnlockAll", optionsMenu.transform), cms, "BuyUnlockAll");
		On(PlainButton("BuyRemoveAds", optionsMenu.transform), cms, "BuyRemoveAds");
		On(PlainButton("RestorePurchases", optionsMenu.transform), cms, "Restore");
		Button optionsExit = MenuButton("Exit", optionsMenu, mainMenu, "exit");
		escape.btnOptionsExit = optionsExit;

		GameObject privacy = Ui("PrivacyPanel", canvas, typeof(CanvasGroup), typeof(PrivacyPolicyLoader));
		PrivacyPolicyLoader policy = privacy.GetComponent<PrivacyPolicyLoader>();
		policy.privacyPanel = privacy.GetComponent<CanvasGroup>();
		policy.privacyPolicyTitleText = Label("Title", privacy.transform, "", regular);
		policy.contentHolder = Ui("Content", privacy.transform);
		policy.privacyPolicyText = Label("Body", policy.contentHolder.transform, "", regular);
		Button link = PlainButton("Link", privacy.transform);
		policy.privacyPolicyLink = Label("Text", link.transform, "", regular);
		On(link, policy, "GoToSitePrivacyPolicy");
		Button email = PlainButton("Email", privacy.transform);
		policy.privacyPolicyEmail = Label("Text", email.transform, "", regular);
		On(email, policy, "GoToEmail");
		// Close calls DisablePanel, and the Privacy button in the options menu calls EnablePanel.
		On(PlainButton("Close", privacy.transform), policy, "DisablePanel");
		On(PlainButton("Privacy", optionsMenu.transform), policy, "EnablePanel");

		GameObject popUpInfoObject = Ui("PopUpInfo", canvas, typeof(PopUpInfo), typeof(Language_PopUpAlert));
		OpenAnimator(popUpInfoObject);
		PopUpInfo popUpInfo = popUpInfoObject.GetComponent<PopUpInfo>();
		popUpInfo.textPitanje = Label("Text", popUpInfoObject.transform, "", regular);
		cms.popUpInfo = popUpInfo;
		// The four popups listed here are all built with a DisableObject component, except
		// PopUpInfo.
		menuManager.disabledObjects = new[] { sharePopUp, shareTextPopUp, popUpYesNo, popUpInfoObject };

		GameObject facebookObject = Go("FacebookManager", null, typeof(FacebookManager));
		FacebookManager facebook = facebookObject.GetComponent<FacebookManager>();
		facebook.popUpInfo = popUpInfo;
		facebook.langMain = langMain;
		facebook.langOptions = langOptions;
		facebook.loadingGear = Go("LoadingGear", facebookObject.transform, typeof(Animation));
		facebook.uiImgShare = shareImage;
		// Both LogIn buttons, in the main menu and in options, call UserLogin.
		On(logIn, facebook, "UserLogin");
		On(optionsLogIn, facebook, "UserLogin");

		GameObject soundObject = Go("SoundManager", null, typeof(SoundManager));
		foreach (string name in new[] { "SoundClick", "SoundShutter", "SoundBuy", "SoundPopout" }) Go(name, soundObject.transform, typeof(AudioSource));

		GameObject languageObject = Go("LanguageManager", null, typeof(LanguageManager));
		LanguageManager language = languageObject.GetComponent<LanguageManager>();
		language.regularFont = regular;
		language.fallBackFont = fallBack;
		language.koreanFont = korean;
		language.arrAllMeniWithLanguage = new[] { mainMenu.gameObject, shareMenu.gameObject, optionsMenu.gameObject, loadMenu.gameObject, popUpInfoObject, sharePopUp, popUpYesNo };

		// The frame-rate counter and the Arabic text samples
		GameObject fps = Go("FPS", null, typeof(GUIText), typeof(HUDFPS));
		// Each sample's text goes to its script component, not to the TextMesh or GUIText that
		// shares its object.
		Go("Arabic3DText", null, typeof(TextMesh), typeof(Fix3dTextCS)).GetComponent<Fix3dTextCS>().text = "مرحبا بالعالم 123";
		Go("ArabicGUIText", null, typeof(GUIText), typeof(FixGUITextCS)).GetComponent<FixGUITextCS>().text = "السلام عليكم";
		Go("ArabicExample", null, typeof(GUIText), typeof(SetArabicTextExample)).GetComponent<SetArabicTextExample>().text = "لا إله";
	}

	/// <summary>The thumbnail scene: the same girl, a camera, and ThumbCreator over her holders.</summary>
	public static void BuildThumbs()
	{
		// A Canvas root is made as in BuildMain but without menus. ThumbCreator's holders are
		// found by the names BuildGirl gave them, and Headwraps by its full joint path.
		Ui("Canvas", null);
		GameObject girlFinal = BuildGirl(Mat("Hair"));
		GameObject creatorObject = Go("ThumbCreator", null, typeof(HelpScript), typeof(ThumbCreator));
		ThumbCreator creator = creatorObject.GetComponent<ThumbCreator>();
		creator.helpScript = creatorObject.GetComponent<HelpScript>();
		creator.holderHairCut = girlFinal.transform.Find("Hair").gameObject;
		creator.holderGlasses = girlFinal.transform.Find("Glasses").gameObject;
		creator.holderHats = girlFinal.transform.Find("Hats").gameObject;
		creator.holderHeadwraps = girlFinal.transform.Find("Girl_MASTER/JOINTS/Hips/Spine/Chest/Clavical/Neck/Head/Headwraps").gameObject;
		creator.glava = girlFinal.transform.Find("Face").gameObject;
		creator.kamera = Go("Camera", null, typeof(Camera)).GetComponent<Camera>();
	}
}
