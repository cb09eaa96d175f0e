/*
 * Short hair setting with one HairModelItem, where each setter runs tipMode through SetMode after
 * changing baseHair.
 */
using UnityEngine;

public class ShortItem {
	public HairModelItem baseHair;
	public string tipMode;
    public string vertexColor;

	public ShortItem () {
		baseHair = new HairModelItem();
		tipMode = string.Empty;
        vertexColor = string.Empty;
	}

    public void SetShortItem(ShortItem obj){
        baseHair.SetItem(obj.baseHair);
        SetMode(obj.tipMode);
        vertexColor = obj.vertexColor;
    }

	public void SetBaseHair(HairModelItem tempItem){
		baseHair.SetItem(tempItem);
		SetMode (tipMode);
	}

    /// <summary>
    /// An empty tip gives an empty mode, a non-empty mode found in tip is kept, and anything else
    /// becomes "A".
    /// </summary>
    public void SetMode(string tipM){
		if (baseHair.tip.Length == 0) {
			tipMode = string.Empty;
		} else if (baseHair.tip.Contains (tipM) && tipM.Length > 0) {
			tipMode = tipM;
		} else{ 
            tipMode = "A";
		}
	}

	public void RefreshMode(){
		SetMode (tipMode);
	}
		
}
