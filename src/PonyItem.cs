/*
 * Hair setup built from four HairModelItem parts that share one tipMode. The tail and bun setters
 * overwrite each other's mode, so the last call wins.
 */
using UnityEngine;

public class PonyItem {
    public HairModelItem baseHair;
    public HairModelItem front;
    public HairModelItem tail;
	public HairModelItem bun;
	public string tipMode;
    public string vertexColor;

        public PonyItem () {
        baseHair = new HairModelItem();
        front =new HairModelItem();
        tail = new HairModelItem();
		bun = new HairModelItem();
		tipMode = "A";
        vertexColor = string.Empty;
    }

    /// <summary>
    /// tipMode is copied as given, without checking it against the copied tail or bun tip.
    /// </summary>
    public void SetPonyItem(PonyItem obj){
        baseHair.SetItem(obj.baseHair);
        front.SetItem(obj.front);
        tail.SetItem(obj.tail);
        bun.SetItem(obj.bun);
        tipMode = obj.tipMode;
        vertexColor = obj.vertexColor;
    }

    public void SetTail(HairModelItem tempItem){
        tail.SetItem(tempItem);

		// A tip of length 1 always gives "DP". Any other length makes the first element of tip the
		// mode.
		if (tempItem.tip.Length == 1) {
			tipMode = "DP";
		} else {
			tipMode = tempItem.tip[0].ToString();
		}
    }

	public void SetBun(HairModelItem tempItem){
		bun.SetItem (tempItem);

		if (tempItem.tip.Length == 1) {
			tipMode = "DP";
		} else {
			tipMode = tempItem.tip[0].ToString();
		}
	}

	public void SetModeTail(string tipM){

		if (tail.tip.Length == 1) {
			tipMode = "DP";
		} else if (tail.tip.Contains (tipM)) {
            // A requested "P" is stored as "DP". Any other mode found in tip is kept, and a mode
            // not found falls back to the first element of tip.
            tipMode = tipM == "P" ? "DP" : tipM;
		} else {
			tipMode = tail.tip[0].ToString ();
		}


	}

	public void RefreshModeTail(){
		SetModeTail (tipMode);
	}

	public void SetModeBun(string tipM){

		if (bun.tip.Length == 1) {
			tipMode = "DP";
		} else if (bun.tip.Contains (tipM)) {
            tipMode = tipM == "P" ? "DP" : tipM;
        } else {
			// Unlike SetModeTail, this branch checks for an empty bun tip and gives an empty mode.
			tipMode = bun.tip.Length > 0 ? bun.tip[0].ToString() : string.Empty;
		}
	}

	public void RefreshModeBun(){
		SetModeBun (tipMode);
	}

}
