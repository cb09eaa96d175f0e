/*
 * Loads the shop catalogue from a bundled XML resource, builds a lookup of item and colour lists
 * per category, and fills the default girl data with the first entry of each list. It also writes
 * and reads one saved design as XML, and keeps an index of saved designs in a separate XML file.
 * ReadXMLShopItems must run first: GetCategoryShop needs the dictionary it builds, and
 * ReadXMLDesign starts from a copy of the defaults it sets. Shop colours are stored as 0–1 values
 * after parsing, so the design files hold 0–1 values and are read back without scaling.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using System.Globalization;

public class Parser
{
	/// <summary>
	/// Keyed by hair part name or by category name plus "_RGB" / "_RGB_Second"; null until
	/// ReadXMLShopItems runs.
	/// </summary>
	static Dictionary<string,List<object>> dicCategoryShop;
	/// <summary>
	/// In-memory index of saved designs, newest first; ReadXMLsavedDesign creates it, and the add
	/// and delete methods rewrite the file from it.
	/// </summary>
	public static List<object> listSaveItem;
	/// <summary>
	/// Picks the design file name and the new index entry; keeps this initial value until
	/// SetSaveIndex replaces it.
	/// </summary>
	public static int saveIndex = 2;
		
	public Parser(){
	}

	/// <summary>
	/// Returns the shared list held in the dictionary, or null for an unknown key; throws if called
	/// before ReadXMLShopItems has built the dictionary.
	/// </summary>
	public static List<object> GetCategoryShop(string category){
		if(dicCategoryShop.ContainsKey(category))
			return dicCategoryShop[category];
		else
			return null;
	}

	/// <summary>
	/// Turns each COLOR child into a ColorID. A PlayerPrefs key equal to the colour id is treated
	/// as already owned and sets the price to 0.
	/// </summary>
	static List<object> GetListColorIDs(XElement xmls){
		List<object> temp = new List<object>();
		IEnumerable<XElement> items2 = xmls.Elements("COLOR");
		foreach (var item2 in items2)
		{
			ColorID tempCol = new ColorID();
			tempCol.idColor  = item2.Attribute("id").Value;
			// Only whether the key exists matters here, not the value stored under it.
			if(PlayerPrefs.HasKey(tempCol.idColor))
				tempCol.price = 0;
			else
				tempCol.price = int.Parse(item2.Attribute("price").Value);
			// InvariantCulture makes "0.5" parse the same on any device locale.
			float r = float.Parse(item2.Attribute("red").Value, CultureInfo.InvariantCulture);
			float g = float.Parse(item2.Attribute("green").Value, CultureInfo.InvariantCulture);
			float b = float.Parse(item2.Attribute("blue").Value, CultureInfo.InvariantCulture);
			float a = float.Parse(item2.Attribute("alpha").Value, CultureInfo.InvariantCulture);
			// Shop XML gives channels as 0–255: red="255" gives 1.0 and red="128" gives about
			// 0.502.
			tempCol.color = new Color(r/255f, g/255f, b/255f, a/255f);
			temp.Add(tempCol);
		}
		return temp;
	}

	/// <summary>
	/// Reads a colour written by GetColorXElement; channels are already 0–1, so unlike
	/// GetListColorIDs they are not divided by 255.
	/// </summary>
	static ColorID GetColorID(XElement xmlColor){
		ColorID tempCol = new ColorID();
		tempCol.idColor  = xmlColor.Attribute("id").Value;
		float r = float.Parse(xmlColor.Attribute("red").Value, CultureInfo.InvariantCulture);
		float g = float.Parse(xmlColor.Attribute("green").Value, CultureInfo.InvariantCulture);
		float b = float.Parse(xmlColor.Attribute("blue").Value, CultureInfo.InvariantCulture);
		float a = float.Parse(xmlColor.Attribute("alpha").Value, CultureInfo.InvariantCulture);
		tempCol.color = new Color(r, g, b, a);
		return tempCol;
	}

	/// <summary>
	/// The suffix builds the element name, e.g. "_Main" gives "COLOR_Main", which is the name
	/// ReadXMLDesign looks up.
	/// </summary>
	static XElement GetColorXElement(ColorID tempCol, string sufix){
		XElement elColor = new XElement("COLOR"+sufix);
		elColor.SetAttributeValue("id", tempCol.idColor);
		elColor.SetAttributeValue("red", tempCol.color.r);
		elColor.SetAttributeValue("green", tempCol.color.g);
		elColor.SetAttributeValue("blue", tempCol.color.b);
		elColor.SetAttributeValue("alpha", tempCol.color.a);
		return elColor;
	}

	/// <summary>
	/// Collects every child named namePart, in document order; gives an empty list when there are
	/// none.
	/// </summary>
	static List<object> GetListHairModelItems(XElement xmls, string namePart){
		List<object> temp = new List<object>();
		IEnumerable<XElement> items1 = xmls.Elements(namePart);
		foreach (var item1 in items1)
		{
			temp.Add(GetHairModelItem(item1));
		}
		return temp;
	}

	/// <summary>
	/// Shared by the shop parser and the design loader, so both shop entries and saved Base/Front
	/// elements need all six attributes. A missing one throws a NullReferenceException on .Value.
	/// </summary>
	public static HairModelItem GetHairModelItem(XElement xmlTempItem){
		HairModelItem tempItem = new HairModelItem();
		tempItem.name = xmlTempItem.Attribute("name").Value;
		tempItem.price = int.Parse(xmlTempItem.Attribute("price").Value);
		tempItem.tip = xmlTempItem.Attribute("tip").Value;
		// Only the exact string "1" counts as true; anything else, including "true", gives false.
		tempItem.isHatMorf = xmlTempItem.Attribute("isHatMorf").Value == "1" ? true : false;
		tempItem.isHeadwrapMorf = xmlTempItem.Attribute("isHeadwrapMorf").Value == "1" ? true : false;
		tempItem.headwrapAngle = int.Parse(xmlTempItem.Attribute("headwrapAngle").Value);
		if(tempItem.headwrapAngle > 0){
			Debug.Log(">>>>>>>>>>>>>>> headwrapAngle = "+tempItem.headwrapAngle);
		}

		return tempItem;
	}

	/// <summary>
	/// Writes the same six attributes that GetHairModelItem reads, so a saved model loads back
	/// unchanged.
	/// </summary>
	static XElement GetHairModelXElement(HairModelItem tempModelItem, string nameItem){
		XElement elHair = new XElement(nameItem);

		elHair.SetAttributeValue("name", tempModelItem.name);
		elHair.SetAttributeValue("price", tempModelItem.price.ToString());
		elHair.SetAttributeValue("tip", tempModelItem.tip);
		elHair.SetAttributeValue("isHatMorf", tempModelItem.isHatMorf ? "1" : "0");
		elHair.SetAttributeValue("isHeadwrapMorf", tempModelItem.isHeadwrapMorf ? "1" : "0");
		elHair.SetAttributeValue("headwrapAngle", tempModelItem.headwrapAngle.ToString());
		return elHair;
	}

	/// <summary>
	/// Resets the defaults, then branches on each category's name attribute; names without a case
	/// are skipped. A category name appearing twice makes Dictionary.Add throw, and every list used
	/// as a default must have at least one entry, or [0] throws.
	/// </summary>
	public static void ReadXMLShopItems () {
		GlobalVariables.girlDataDefault = new GirlData();
		// Resources.Load needs a TextAsset at Resources/XML/Shop.
		TextAsset fileXML = (TextAsset)Resources.Load("XML/Shop");
		XElement xmls = XElement.Parse (fileXML.ToString());

		IEnumerable<XElement> items1 = xmls.Elements("category");
		dicCategoryShop = new Dictionary<string, List<object>>();
		foreach (var item1 in items1)
		{
			string catName = item1.Attribute("name").Value;
			switch(catName){
			case "Loose":
				// One "Loose" category fills two keys, "Loose" and "Bang"; only the first Loose
				// model becomes a default.
				string item = "Loose";
				var xmlLoosePart = GetListHairModelItems(item1, item);
				dicCategoryShop.Add(item, xmlLoosePart);
				GlobalVariables.girlDataDefault.hairItem.looseItem.baseHair.SetItem((HairModelItem)xmlLoosePart[0]);
				item = "Bang";
				var xmlBang = GetListHairModelItems(item1, item);
				dicCategoryShop.Add(item, xmlBang);
				break;
			case "Pony":
				// The pony parts are stored under plain part names ("Base", "Front", "Tail",
				// "Bun"); only Tail and Bun supply defaults.
				item = "Base";
				var xmlPonyPart = GetListHairModelItems(item1, item);
				dicCategoryShop.Add(item, xmlPonyPart);

				item = "Front";
				var xmlPonyFrontPart = GetListHairModelItems(item1, item);
				dicCategoryShop.Add(item, xmlPonyFrontPart);

				item = "Tail";
				var xmlTailPart = GetListHairModelItems(item1, item);
				dicCategoryShop.Add(item, xmlTailPart);
				GlobalVariables.girlDataDefault.hairItem.ponyItem.tail.SetItem((HairModelItem)xmlTailPart[0]);

				item = "Bun";
				var xmlBunPart = GetListHairModelItems(item1, item);
				dicCategoryShop.Add(item, xmlBunPart);
				GlobalVariables.girlDataDefault.hairItem.ponyItem.bun.SetItem((HairModelItem)xmlBunPart[0]);
				break;
			case "Short":
				item = "Short";
				var xmlShortPart = GetListHairModelItems(item1, item);
				dicCategoryShop.Add(item, xmlShortPart);
				GlobalVariables.girlDataDefault.hairItem.shortItem.baseHair.SetItem((HairModelItem)xmlShortPart[0]);
				break;
			case "Hair":
				// Colours are stored under "Hair_RGB", and the first one becomes the default for
				// all three hair colour slots.
				var xmlHairColorParts = GetListColorIDs(item1);
				dicCategoryShop.Add(catName+"_RGB", xmlHairColorParts);
				GlobalVariables.girlDataDefault.hairItem.colorHairMain = (ColorID)xmlHairColorParts[0];
				GlobalVariables.girlDataDefault.hairItem.colorHairBlue = (ColorID)xmlHairColorParts[0];
				GlobalVariables.girlDataDefault.hairItem.colorHairRed = (ColorID)xmlHairColorParts[0];
				break;
			case "Hat":
				List<object> catHat = new List<object>();
				IEnumerable<XElement> elements1 = items1.Elements(catName);
				foreach (var element1 in elements1)
				{
					HatItem tempItem = new HatItem();
					tempItem.name = element1.Attribute("name").Value;
					tempItem.price = int.Parse(element1.Attribute("price").Value);
					catHat.Add(tempItem);
				}
				dicCategoryShop.Add(catName, catHat);
				GlobalVariables.girlDataDefault.hatItem.SetHatItem((HatItem)catHat[0]);

				// Hat colours come from colorMain and colorSecond child elements; if either is
				// missing, GetListColorIDs is given null and throws.
				XElement el = item1.Element("colorMain");
				xmlHairColorParts = GetListColorIDs(el);
				dicCategoryShop.Add(catName+"_RGB", xmlHairColorParts);
				GlobalVariables.girlDataDefault.hatItem.colorHat = (ColorID)xmlHairColorParts[0];

				el = item1.Element("colorSecond");
				xmlHairColorParts = GetListColorIDs(el);
				dicCategoryShop.Add(catName+"_RGB_Second", xmlHairColorParts);
				// The default second colour is the list's second entry, so colorSecond needs at
				// least two COLOR children.
				GlobalVariables.girlDataDefault.hatItem.colorSecond = (ColorID)xmlHairColorParts[1];
				break;
			case "Glasses":
				List<object> catGlasses = new List<object>();
				IEnumerable<XElement> elements2 = items1.Elements(catName);
				foreach (var element2 in elements2)
				{
					GlassesItem tempItem = new GlassesItem();
					tempItem.name = element2.Attribute("name").Value;
					tempItem.price = int.Parse(element2.Attribute("price").Value);
					catGlasses.Add(tempItem);
				}
				dicCategoryShop.Add(catName, catGlasses);
				GlobalVariables.girlDataDefault.glassesItem.SetGlassesItem((GlassesItem)catGlasses[0]);

				el = item1.Element("colorMain");
				xmlHairColorParts = GetListColorIDs(el);
				dicCategoryShop.Add(catName+"_RGB", xmlHairColorParts);
				GlobalVariables.girlDataDefault.glassesItem.colorFrame = (ColorID)xmlHairColorParts[0];
				el = item1.Element("colorSecond");
				xmlHairColorParts = GetListColorIDs(el);
				dicCategoryShop.Add(catName+"_RGB_Second", xmlHairColorParts);
				// As with the hat, the default lens colour is index 1 of the second list.
				GlobalVariables.girlDataDefault.glassesItem.colorGlasses = (ColorID)xmlHairColorParts[1];
				break;
			case "Headwrap":
				List<object> catHeadwrap = new List<object>();
				IEnumerable<XElement> elements3 = items1.Elements(catName);
				foreach (var element3 in elements3)
				{
					HeadwrapItem tempItem = new HeadwrapItem();
					tempItem.name = element3.Attribute("name").Value;
					tempItem.price = int.Parse(element3.Attribute("price").Value);
					// Same "1" rule as the hair flags.
					tempItem.isSecondColor = element3.Attribute("isSecondColor").Value == "1" ? true : false;
					catHeadwrap.Add(tempItem);
				}
				dicCategoryShop.Add(catName, catHeadwrap);
				GlobalVariables.girlDataDefault.headwrapItem.SetHeadwrapItem((HeadwrapItem)catHeadwrap[0]);

				el = item1.Element("colorMain");
				xmlHairColorParts = GetListColorIDs(el);
				dicCategoryShop.Add(catName+"_RGB", xmlHairColorParts);
				GlobalVariables.girlDataDefault.headwrapItem.colorHeadwrap = (ColorID)xmlHairColorParts[0];
				el = item1.Element("colorSecond");
				xmlHairColorParts = GetListColorIDs(el);
				dicCategoryShop.Add(catName+"_RGB_Second", xmlHairColorParts);
				GlobalVariables.girlDataDefault.headwrapItem.colorHeadwrapSecond = (ColorID)xmlHairColorParts[1];
				break;

			case "Skin":
				List<object> catSkin = new List<object>();
				IEnumerable<XElement> elements4 = item1.Elements(catName);
				foreach (var element4 in elements4)
				{
					SkinData tempSkin = new SkinData();
					tempSkin.texName = element4.Attribute("id").Value;
					// Each name in skinParamNames must exist as a child element with a value
					// attribute, or the parse throws.
					foreach (var item4 in GlobalVariables.skinParamNames) {
						XElement el3 = element4.Element(item4);
						float value = float.Parse(el3.Attribute("value").Value, CultureInfo.InvariantCulture);
						tempSkin.SetParam(item4, value);
					}
					catSkin.Add(tempSkin);
				}
				dicCategoryShop.Add(catName, catSkin);
				// The first skin is assigned as-is, so the default and the shop list hold the same
				// SkinData object.
				GlobalVariables.girlDataDefault.skinData = (SkinData)catSkin[0];
				break;
			}

		}
		Debug.Log ("Zavrsimo parsovanje golemoga");
	}

	/// <summary>
	/// Reads the stored counter, which PlayerPrefs returns as 0 when the key is missing, and stores
	/// it plus one. The first call gives saveIndex 0 and stores 1, so each later call hands out the
	/// next number. Call it before AddSaveItemXML and SaveXMLDesign so the index entry and the
	/// SakaSave file share one number.
	/// </summary>
	public static void SetSaveIndex () {
		saveIndex = PlayerPrefs.GetInt("SaveIndex");
		PlayerPrefs.SetInt("SaveIndex", saveIndex+1);
	}


	/// <summary>
	/// Replaces listSaveItem with the entries parsed from the given XML text. Each saveItem needs
	/// indexName, userName and date attributes.
	/// </summary>
	public static void ReadXMLsavedDesign (string result) {
		listSaveItem = new List<object>();
		XElement xmls = XElement.Parse (result);
		IEnumerable<XElement> items2 = xmls.Elements("saveItem");
		foreach (var item2 in items2)
		{
			SaveItem tempCol = new SaveItem();
			tempCol.indexName  = int.Parse(item2.Attribute("indexName").Value);
			tempCol.userName  = item2.Attribute("userName").Value;
			string dateString = item2.Attribute("date").Value;
			// "-" is written for entries whose year is 2000; the date is then left as SaveItem
			// sets it.
			if(dateString != "-"){
				tempCol.date = DateTime.Parse(dateString);
			}
			listSaveItem.Add(tempCol);
		}
	}

	/// <summary>
	/// Rewrites SavedItems.xml in full from listSaveItem under GlobalVariables.GetDataPath(); the
	/// Save/XML folder must already exist, or XElement.Save throws.
	/// </summary>
	public static void SaveXMLsavedDesign () {
		string filePath;
		filePath = System.IO.Path.Combine(GlobalVariables.GetDataPath(), "Save/XML/SavedItems.xml");
		XElement savesEl = new XElement("saves");
		foreach (SaveItem tempSave in listSaveItem)
		{
			XElement elColor = new XElement("saveItem");
			elColor.SetAttributeValue("indexName", tempSave.indexName.ToString());
			elColor.SetAttributeValue("userName", tempSave.userName.ToString());
			// Year 2000 serves as the "no date" value and is written as "-", which
			// ReadXMLsavedDesign skips when reading.
			if(tempSave.date.Year != 2000)
				elColor.SetAttributeValue("date", tempSave.date.ToString());
			else
				elColor.SetAttributeValue("date", "-");
			savesEl.Add(elColor);
		}
		Debug.Log("Save : "+filePath);
		savesEl.Save(filePath);
	}

	/// <summary>
	/// Needs listSaveItem loaded first. Inserting at index 0 keeps the newest save at the top, and
	/// the file is rewritten at once.
	/// </summary>
	public static void AddSaveItemXML () {
		SaveItem tempSave = new SaveItem();
		tempSave.indexName = saveIndex;
		tempSave.userName = "save_"+saveIndex;
		tempSave.date = DateTime.Now;
		listSaveItem.Insert(0, tempSave);
		SaveXMLsavedDesign();
	}
		
	/// <summary>
	/// Rewrites the file only when the item was found and removed; otherwise it just logs.
	/// </summary>
	public static void DeleteSaveItemXML (SaveItem tempSave) {
		if(listSaveItem.Remove(tempSave)){
			Debug.Log("Brisem iz listSave. Ostalo je jos: "+listSaveItem.Count);
			SaveXMLsavedDesign();
		}else{
			Debug.Log("Ovaj save item ne postoji u listSave");
		}
	}

	/// <summary>
	/// Writes the current girl to SakaSave{saveIndex}.xml, overwriting any file with that number.
	/// The layout is: a girl root with faceType, then Skin, Hair, Hat, Headwrap and Glasses
	/// children, which ReadXMLDesign reads back.
	/// </summary>
	public static void SaveXMLDesign () {
		Debug.LogWarning("@@@@@@ TRACE @@@@@@ - SaveXMLDesign");
		string filePath;
		filePath = System.IO.Path.Combine(GlobalVariables.GetDataPath(), "Save/XML/SakaSave"+saveIndex+".xml");
		Debug.Log("filePath : "+filePath);

		XElement itemEl = new XElement("girl");
		itemEl.SetAttributeValue("faceType", Aplikacija.girlGlobal.girlData.faceType);

		XElement skinEl = new XElement("Skin");
		skinEl.SetAttributeValue("id", Aplikacija.girlGlobal.girlData.skinData.texName);
		foreach (var item4 in GlobalVariables.skinParamNames) {
			XElement el4 = new XElement(item4);
			// Written with InvariantCulture to match the InvariantCulture parse in ReadXMLDesign.
			el4.SetAttributeValue("value", Aplikacija.girlGlobal.girlData.skinData.GetParam(item4).ToString(CultureInfo.InvariantCulture));
			skinEl.Add(el4);
		}
		itemEl.Add(skinEl);
		XElement hairEl = new XElement("Hair");

		hairEl.SetAttributeValue("activeMode", Aplikacija.girlGlobal.girlData.hairItem.activeMode);
		hairEl.SetAttributeValue("numVertexColor", Aplikacija.girlGlobal.girlData.hairItem.numVertexColor.ToString());
		// Each mode saves its parts under the neutral names "Base" and "Front", so the loader
		// relies on activeMode to know which slot they belong to. An activeMode with no case saves
		// no model and no tipMode or vertexColor.
		switch(Aplikacija.girlGlobal.girlData.hairItem.activeMode){
		case "Loose":
		case "Bang":
			hairEl.Add(GetHairModelXElement(Aplikacija.girlGlobal.girlData.hairItem.looseItem.baseHair, "Base"));
			hairEl.Add(GetHairModelXElement(Aplikacija.girlGlobal.girlData.hairItem.looseItem.bang, "Front"));
			hairEl.SetAttributeValue("tipMode", Aplikacija.girlGlobal.girlData.hairItem.looseItem.tipMode);
			hairEl.SetAttributeValue("vertexColor", Aplikacija.girlGlobal.girlData.hairItem.looseItem.vertexColor);
			break;

		// Tail and Bun both save ponyItem.front as "Front", but each saves a different part as
		// "Base".
		case "Tail":
		case "Tail_Front":
			hairEl.Add(GetHairModelXElement(Aplikacija.girlGlobal.girlData.hairItem.ponyItem.tail, "Base"));
			hairEl.Add(GetHairModelXElement(Aplikacija.girlGlobal.girlData.hairItem.ponyItem.front, "Front"));
			hairEl.SetAttributeValue("tipMode", Aplikacija.girlGlobal.girlData.hairItem.ponyItem.tipMode);
			hairEl.SetAttributeValue("vertexColor", Aplikacija.girlGlobal.girlData.hairItem.ponyItem.vertexColor);
			break;

		case "Bun":
		case "Bun_Front":
			hairEl.Add(GetHairModelXElement(Aplikacija.girlGlobal.girlData.hairItem.ponyItem.bun, "Base"));
			hairEl.Add(GetHairModelXElement(Aplikacija.girlGlobal.girlData.hairItem.ponyItem.front, "Front"));
			hairEl.SetAttributeValue("tipMode", Aplikacija.girlGlobal.girlData.hairItem.ponyItem.tipMode);
			hairEl.SetAttributeValue("vertexColor", Aplikacija.girlGlobal.girlData.hairItem.ponyItem.vertexColor);
			break;

		// Short has no front part, so only Base is written.
		case "Short":
			hairEl.Add(GetHairModelXElement(Aplikacija.girlGlobal.girlData.hairItem.shortItem.baseHair, "Base"));
			hairEl.SetAttributeValue("tipMode", Aplikacija.girlGlobal.girlData.hairItem.shortItem.tipMode);
			hairEl.SetAttributeValue("vertexColor", Aplikacija.girlGlobal.girlData.hairItem.shortItem.vertexColor);
			break;
		}
		// All three hair colours are always written; ReadXMLDesign requires them.
		hairEl.Add(GetColorXElement(Aplikacija.girlGlobal.girlData.hairItem.colorHairMain, "_Main"));
		hairEl.Add(GetColorXElement(Aplikacija.girlGlobal.girlData.hairItem.colorHairRed, "_Red"));
		hairEl.Add(GetColorXElement(Aplikacija.girlGlobal.girlData.hairItem.colorHairBlue, "_Blue"));

		itemEl.Add(hairEl);

		XElement hatEl = new XElement("Hat");
		hatEl.SetAttributeValue("name", Aplikacija.girlGlobal.girlData.hatItem.name);
		// The second colour is written only when the main one exists, so a file never holds
		// COLOR_Second without COLOR_Main.
		if(Aplikacija.girlGlobal.girlData.hatItem.colorHat != null){
			hatEl.Add(GetColorXElement(Aplikacija.girlGlobal.girlData.hatItem.colorHat, "_Main"));
			if(Aplikacija.girlGlobal.girlData.hatItem.colorSecond != null){
				hatEl.Add(GetColorXElement(Aplikacija.girlGlobal.girlData.hatItem.colorSecond, "_Second"));
			}
		}
		itemEl.Add(hatEl);

		XElement headwrapEl = new XElement("Headwrap");
		headwrapEl.SetAttributeValue("name", Aplikacija.girlGlobal.girlData.headwrapItem.name);
		headwrapEl.SetAttributeValue("isSecondColor", Aplikacija.girlGlobal.girlData.headwrapItem.isSecondColor ? "1" : "0");
		if(Aplikacija.girlGlobal.girlData.headwrapItem.colorHeadwrap != null){
			headwrapEl.Add(GetColorXElement(Aplikacija.girlGlobal.girlData.headwrapItem.colorHeadwrap, "_Main"));
			if(Aplikacija.girlGlobal.girlData.headwrapItem.colorHeadwrapSecond != null){
				headwrapEl.Add(GetColorXElement(Aplikacija.girlGlobal.girlData.headwrapItem.colorHeadwrapSecond, "_Second"));
			}
		}
		itemEl.Add(headwrapEl);

		XElement glassesEl = new XElement("Glasses");
		glassesEl.SetAttributeValue("name", Aplikacija.girlGlobal.girlData.glassesItem.name);
		if(Aplikacija.girlGlobal.girlData.glassesItem.colorFrame != null){
			glassesEl.Add(GetColorXElement(Aplikacija.girlGlobal.girlData.glassesItem.colorFrame, "_Main"));
			if(Aplikacija.girlGlobal.girlData.glassesItem.colorGlasses != null){
				glassesEl.Add(GetColorXElement(Aplikacija.girlGlobal.girlData.glassesItem.colorGlasses, "_Second"));
			}
		}
		itemEl.Add(glassesEl);

		Debug.Log("Save : "+filePath);
		itemEl.Save(filePath);
	}


	/// <summary>
	/// Starts from a copy of the shop defaults, so anything the file leaves out keeps its default
	/// value. Skin, Hair, Hat, Headwrap and Glasses elements must all be present, or the code
	/// throws.
	/// </summary>
	public static GirlData ReadXMLDesign (string result) {
		XElement xmls = XElement.Parse (result);
		GirlData tempData = GlobalVariables.girlDataDefault.Copy();
		Debug.LogWarning("@@@@@@ TRACE @@@@@@ - ReadXMLDesign");
		XElement skinEl = xmls.Element("Skin");
		tempData.skinData.texName = skinEl.Attribute("id").Value;
		// faceType is taken from the skin id; the faceType attribute on the root is not read.
		tempData.faceType = tempData.skinData.texName;
		foreach (var item4 in GlobalVariables.skinParamNames) {
			XElement el4 = skinEl.Element(item4);
			float value = float.Parse(el4.Attribute("value").Value, CultureInfo.InvariantCulture);
			tempData.skinData.SetParam(item4, value);
		}

		XElement hairEl = xmls.Element("Hair");
		tempData.hairItem.activeMode = hairEl.Attribute("activeMode").Value;
		tempData.hairItem.numVertexColor = int.Parse(hairEl.Attribute("numVertexColor").Value);
		// Mirrors the switch in SaveXMLDesign: "Base" goes to the slot that the mode's part uses.
		// For example, in "Tail_Front" Base goes to ponyItem.tail and Front to ponyItem.front.
		switch(tempData.hairItem.activeMode){
		case "Loose":
		case "Bang":
			XElement ell = hairEl.Element("Base");
			tempData.hairItem.looseItem.baseHair.SetItem(GetHairModelItem(ell));
			ell = hairEl.Element("Front");
			tempData.hairItem.looseItem.bang.SetItem(GetHairModelItem(ell));
			tempData.hairItem.looseItem.tipMode = hairEl.Attribute("tipMode").Value;
			tempData.hairItem.looseItem.vertexColor = hairEl.Attribute("vertexColor").Value;
			break;

		case "Tail":
		case "Tail_Front":
			ell = hairEl.Element("Base");
			tempData.hairItem.ponyItem.tail.SetItem(GetHairModelItem(ell));
			ell = hairEl.Element("Front");
			tempData.hairItem.ponyItem.front.SetItem(GetHairModelItem(ell));
			tempData.hairItem.ponyItem.tipMode = hairEl.Attribute("tipMode").Value;
			tempData.hairItem.ponyItem.vertexColor = hairEl.Attribute("vertexColor").Value;
			break;

		case "Bun":
		case "Bun_Front":
			ell = hairEl.Element("Base");
			tempData.hairItem.ponyItem.bun.SetItem(GetHairModelItem(ell));
			ell = hairEl.Element("Front");
			tempData.hairItem.ponyItem.front.SetItem(GetHairModelItem(ell));
			tempData.hairItem.ponyItem.tipMode = hairEl.Attribute("tipMode").Value;
			tempData.hairItem.ponyItem.vertexColor = hairEl.Attribute("vertexColor").Value;
			break;

		case "Short":
			ell = hairEl.Element("Base");
			tempData.hairItem.shortItem.baseHair.SetItem(GetHairModelItem(ell));
			tempData.hairItem.shortItem.tipMode = hairEl.Attribute("tipMode").Value;
			tempData.hairItem.shortItem.vertexColor = hairEl.Attribute("vertexColor").Value;
			break;
		}
		// Unlike hat, headwrap and glasses, the hair colours are not optional; a missing
		// COLOR_Main, COLOR_Red or COLOR_Blue throws.
		XElement ellC = hairEl.Element("COLOR_Main");
		tempData.hairItem.colorHairMain = GetColorID(ellC);
		ellC = hairEl.Element("COLOR_Red");
		tempData.hairItem.colorHairRed = GetColorID(ellC);
		ellC = hairEl.Element("COLOR_Blue");
		tempData.hairItem.colorHairBlue = GetColorID(ellC);


		XElement hatEl = xmls.Element("Hat");
		tempData.hatItem.name = hatEl.Attribute("name").Value;
		XElement ellCH = hatEl.Element("COLOR_Main");
		// COLOR_Second is read only when COLOR_Main exists, matching how the saver writes them;
		// otherwise the copied default colours stay.
		if(ellCH != null){
			tempData.hatItem.colorHat = GetColorID(ellCH);
			ellCH = hatEl.Element("COLOR_Second");
			if(ellCH != null)
				tempData.hatItem.colorSecond = GetColorID(ellCH);
		}


		XElement headwrapEl = xmls.Element("Headwrap");
		tempData.headwrapItem.name = headwrapEl.Attribute("name").Value;
		// Same "1" rule as the shop parser.
		tempData.headwrapItem.isSecondColor = headwrapEl.Attribute("isSecondColor").Value == "1" ? true : false;
		ellCH = headwrapEl.Element("COLOR_Main");
		if(ellCH != null){
			tempData.headwrapItem.colorHeadwrap = GetColorID(ellCH);
			ellCH = headwrapEl.Element("COLOR_Second");
			if(ellCH != null)
				tempData.headwrapItem.colorHeadwrapSecond = GetColorID(ellCH);
		}

		XElement glassesEl = xmls.Element("Glasses");
		tempData.glassesItem.name = glassesEl.Attribute("name").Value;
		ellCH = glassesEl.Element("COLOR_Main");
		if(ellCH != null){
			tempData.glassesItem.colorFrame = GetColorID(ellCH);
			ellCH = glassesEl.Element("COLOR_Second");
			if(ellCH != null)
				tempData.glassesItem.colorGlasses = GetColorID(ellCH);
		}
		return tempData;
	}

}
