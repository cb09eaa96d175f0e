/*
 * Plain data records for outfit and face options, each holding ColorID references, a name or
 * identifier, and in most cases a price. Most classes pair a SetItemNoColor copy, which takes the
 * non-color fields from another instance, with a full copy that calls it first and then takes the
 * color fields. Color fields are assigned by reference, so afterwards both instances share the
 * same ColorID objects.
 */
using UnityEngine;

public class HatItem {
	public ColorID colorHat;
	public ColorID colorSecond;
    public string name;
    public int price;

    public HatItem() {
		colorHat = null;
		colorSecond = null;
		// The default name is the text "null", not a null reference, so string operations on it
		// work before any copy.
		name = "null";
		price = 0;


	}

	/// <summary>
	/// Leaves colorHat and colorSecond untouched, so name and price change while the colors already
	/// set stay.
	/// </summary>
	public void SetItemNoColor(HatItem obj) {
		name = obj.name;

		price = obj.price;
	}

	public void SetHatItem(HatItem obj) {
		SetItemNoColor (obj);

		colorHat = obj.colorHat;
		colorSecond = obj.colorSecond;

	}

}


public class GlassesItem {
	public ColorID colorFrame;
	public ColorID colorGlasses;
	public string name;
	public int price;

	public GlassesItem () {  
		colorFrame = null;
		colorGlasses = null;
        name = "null";
		price = 0;
	}

	public void SetItemNoColor(GlassesItem obj) {
		name = obj.name;

		price = obj.price;
	}

	public void SetGlassesItem(GlassesItem obj) {
		SetItemNoColor (obj);

		colorFrame = obj.colorFrame;
		colorGlasses = obj.colorGlasses;

	}

}

public class HeadwrapItem{
    public ColorID colorHeadwrap;
    public ColorID colorHeadwrapSecond;
    public string name;
    public int price;
    /// <summary>
    /// Copied by SetItemNoColor together with name and price, not by the color part of
    /// SetHeadwrapItem.
    /// </summary>
    public bool isSecondColor;

    public HeadwrapItem()
    {
        colorHeadwrap = null;
        colorHeadwrapSecond = null;
        name = "null";
        price = 0;
        isSecondColor = false;
    }

    public void SetItemNoColor(HeadwrapItem obj)
    {
        name = obj.name;
        price = obj.price;
        isSecondColor = obj.isSecondColor;
    }


    public void SetHeadwrapItem(HeadwrapItem obj)
    {
        SetItemNoColor(obj);
        colorHeadwrap = obj.colorHeadwrap;
        colorHeadwrapSecond = obj.colorHeadwrapSecond;
    }
}

public class BrowItem {
    public string idBrow;
    public int price;
    public float positionY;
    public ColorID colorBrow;

    public BrowItem(){
        idBrow = "0";
        price = 0;
        positionY = 0;
        colorBrow = null;
    }

    /// <summary>
    /// Price is not set here and keeps the field default of 0. The ColorID is created new from
    /// idCol and col.
    /// </summary>
    public BrowItem(string id, float y, string idCol , Color col){
        idBrow = id;
        positionY = y;

        colorBrow = new ColorID(idCol, col);
    }

    /// <summary>
    /// Copies only idBrow and positionY, so price and colorBrow keep their current values.
    /// </summary>
    public void SetItemNoColor(BrowItem obj){
        idBrow = obj.idBrow;
        positionY = obj.positionY;
    }
}

public class EyeItem {
	public ColorID colorEye;

	public EyeItem(){
		colorEye = null;
	}

	public EyeItem(string idCol , Color col ){
		colorEye = new ColorID(idCol, col);
	}
}

public class EyelasheItem {
	public string idEyelashe;
	public int price;
	public ColorID colorBase;
	public ColorID colorEdge;
    public string texName;

    public EyelasheItem(){
		idEyelashe = "0";
		price = 0;
		colorBase = null;
		colorEdge = null;
        texName = "tex";
    }

	public void SetItemNoColor(EyelasheItem obj){
		idEyelashe = obj.idEyelashe;
		texName = obj.texName;
	}
}

public class LipstickItem {
	public ColorID colorLipstick;
	public string type;

	public LipstickItem(){
		colorLipstick = null;
		type = "regular";
	}

	public LipstickItem(string idCol , Color col , string tip){
		colorLipstick = new ColorID(idCol, col);
		type = tip;
	}
}

public class PaternItem {
	public ColorID colorPatern;

	public string idPatern;
	public int price;
	public string materialTextura;
	public int texOffsetX;
	public int texOffsetY;
	public int position;
	public int size;

	public PaternItem(){
		idPatern = "0";
		price = 0;
		materialTextura = "null";
		texOffsetX = 0;
		texOffsetY = 0;
		position = 0;
		size = 0;
		colorPatern = null;
	}

	/// <summary>
	/// Copies every non-color field except position, which keeps its current value.
	/// </summary>
	public void SetItemNoColor(PaternItem obj){
		idPatern = obj.idPatern;
		price = obj.price;
		materialTextura = obj.materialTextura;
		texOffsetX = obj.texOffsetX;
		texOffsetY = obj.texOffsetY;
		size = obj.size;
	}
}

public class PiercingItem {
	public ColorID colorPiercing;
	public string idPiercing;
	public int price;
	public string meshName;
	public bool isSecond_RGB;
	public bool isRing;

	public PiercingItem(){
		idPiercing = "0";
		price = 0;
		meshName = "mesh";
		isSecond_RGB = false;
		isRing = true;
		colorPiercing = null;
	}

	/// <summary>
	/// Copies the id, the mesh name and both flags, so price and colorPiercing keep their current
	/// values.
	/// </summary>
	public void SetItemNoColor(PiercingItem obj){
		idPiercing = obj.idPiercing;
		meshName = obj.meshName;
		isSecond_RGB = obj.isSecond_RGB;
		isRing = obj.isRing;
	}
}
