/*
 * Plain data for a saved character and its appearance. GirlData bundles face type, skin, hair and
 * head accessories. HairItem keeps one model set per hair style and answers tip, vertex color and
 * headwrap angle lookups according to its activeMode string. LooseItem limits its tip mode to the
 * letters of its base model's tip. Copies are made by Set methods that write a source's values
 * into an existing instance's sub-objects.
 */
using UnityEngine;

public class DataClass{
	public DataClass(){}
}

public class SaveItem{
	public int  indexName;
	public string userName;
	public System.DateTime date;

	public SaveItem(){
		date = new System.DateTime (2000, 1, 1);
	}

	public SaveItem(int index, string user, System.DateTime d){
		indexName = index;
		userName = user;
		date = d;
	}
}
public struct Point {

	public int x;
	public int y; 

	public Point(int px, int py){
		x = px;
		y = py;
	}
}

public class GirlData{
	public string faceType;

	public SkinData skinData;
	public HairItem hairItem;
	public HatItem hatItem;
	public GlassesItem glassesItem;
	public HeadwrapItem headwrapItem;

	public GirlData(){
		faceType = "FaceEuropeTexture";
		skinData = new SkinData ();
		hairItem = new HairItem ();
		hatItem = new HatItem ();
		glassesItem = new GlassesItem ();
		headwrapItem = new HeadwrapItem ();
	}

	public void SetGirlData(GirlData gData){
		faceType = gData.faceType;
		skinData.SetSkinData (gData.skinData);
		hairItem.SetHairItem (gData.hairItem);
		hatItem.SetHatItem (gData.hatItem);
		glassesItem.SetGlassesItem (gData.glassesItem);
		headwrapItem.SetHeadwrapItem (gData.headwrapItem);

	}

	/// <summary>
	/// Builds a fresh GirlData and fills it through SetGirlData, which writes into the new
	/// instance's own sub-objects rather than taking the source's.
	/// </summary>
	public GirlData Copy(){
		GirlData girlD = new GirlData ();
		girlD.SetGirlData (this);
		return girlD;
	}
}
public class ColorID
{
	public string idColor;
	public int price;
	public Color color;

	/// <summary>
	/// This constructor leaves price at 0.
	/// </summary>
	public ColorID(string id, Color col){
		idColor = id;
		color = col;
	}
	public ColorID(){
		idColor = "0";
		price = 0;
		color = Color.white;
	}
}

public class HairItem{
	public LooseItem looseItem;
	public PonyItem ponyItem;
	public ShortItem shortItem;

	public ColorID colorHairMain;
	public ColorID colorHairRed;
	public ColorID colorHairBlue;

	public string activeMode;
	public int numVertexColor;

	public HairItem(){
		looseItem = new LooseItem ();
		ponyItem = new PonyItem ();
		shortItem = new ShortItem ();

		colorHairMain = new ColorID ();
		colorHairRed = new ColorID ();
		colorHairBlue = new ColorID ();

		activeMode = "Loose";

		numVertexColor = 1;
	}

	public void SetHairItem(HairItem hItem){
		looseItem.SetLooseItem (hItem.looseItem);
		ponyItem.SetPonyItem (hItem.ponyItem);
		shortItem.SetShortItem (hItem.shortItem);

		// The model sub-items are copied field by field, but the three colors are taken by
		// reference, so both HairItems then share the same ColorID objects.
		colorHairMain = hItem.colorHairMain;
		colorHairRed = hItem.colorHairRed;
		colorHairBlue = hItem.colorHairBlue;

		activeMode = hItem.activeMode;

		numVertexColor = hItem.numVertexColor;
	}

	/// <summary>
	/// Bun_Front has no case here and, like any unknown mode, yields an empty tip.
	/// </summary>
	public string GetTipHairModelItem(){
		switch(activeMode){
		case "Loose":
		case "Bang":
			return looseItem.baseHair.tip;
		case "Tail":
		case "Tail_Front":
			return ponyItem.tail.tip;
		case "Bun":
			return ponyItem.bun.tip;
		case "Short":
			return shortItem.baseHair.tip;
		default:
			return string.Empty;
		}
	}
	/// <summary>
	/// Returns the literal string "null" for tail, bun and unknown modes, which Aplikacija treats
	/// as no vertex buttons.
	/// </summary>
	public string GetVertexColor(){
		switch(activeMode){
		case "Loose":
		case "Bang":
			return looseItem.vertexColor;
		case "Tail":
		case "Tail_Front":
		case "Bun":
			return "null";
		case "Short":
			return shortItem.vertexColor;
		default:
			return "null";
		}
	}

	public int GetHeadWrapAngle(){
		switch(activeMode){
		case "Loose":
		case "Bang":
			return looseItem.baseHair.headwrapAngle;
		case "Tail":
		case "Tail_Front":
			return ponyItem.tail.headwrapAngle;
		case "Bun":
			return ponyItem.bun.headwrapAngle;
		case "Short":
			return shortItem.baseHair.headwrapAngle;
		default:
			return 0;
		}
	}
}
public class HairModelItem{
	public string name;
	public string tip;
	public int price;

	public bool isHatMorf;
	public bool isHeadwrapMorf;
	public int headwrapAngle;

	public HairModelItem(){
		// Defaults: name is the text "null" and tip is empty, so a default model has no tip
		// letters.
		name = "null";
		price = 0;
		tip = string.Empty;
		isHatMorf = false;
		isHeadwrapMorf = false;
		headwrapAngle = 0;
	}

	public void SetItem(HairModelItem obj){
		name = obj.name;
		price = obj.price;
		tip = obj.tip;
		isHatMorf = obj.isHatMorf;
		isHeadwrapMorf = obj.isHeadwrapMorf;
		headwrapAngle = obj.headwrapAngle;
	}
}

public class LooseItem{
	public HairModelItem baseHair;
	public HairModelItem bang;
	public string tipMode;
	public string vertexColor;

	public LooseItem(){
		baseHair = new HairModelItem ();
		bang = new HairModelItem ();
		tipMode = "A";
		vertexColor = string.Empty;
	}

	public void SetLooseItem(LooseItem obj){
		baseHair.SetItem (obj.baseHair);
		bang.SetItem (obj.bang);
		// Runs after baseHair is copied, so the mode is checked against the new tip.
		SetMode (obj.tipMode);
		vertexColor = obj.vertexColor;
	}

	/// <summary>
	/// Keeps tipM only if the base tip contains it: with tip "AB", "B" is kept and "C" falls back
	/// to "A". An empty tipM always passes Contains.
	/// </summary>
	public void SetMode(string tipM){
		if (baseHair.tip.Contains (tipM)) {
			tipMode = tipM;
		} else {
			tipMode = "A";
		}
	}

	/// <summary>
	/// Re-checks the current mode, for use after baseHair's tip changes.
	/// </summary>
	public void RefreshMode(){
		SetMode (tipMode);
	}
}
