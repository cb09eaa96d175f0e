/*
 * Static helpers that clear saved preferences, save a timestamped screenshot, attach
 * ScrollBarDisableRotOfModel to interactive UI controls, and create or destroy named placeholder
 * RectTransforms under the scene's Canvas. AddHolders builds objects at fixed hierarchy paths, and
 * RemoveHolders later finds them by those same names. The two methods must therefore agree on
 * every name and parent path. Both start from a GameObject named "Canvas", and the lookup throws a
 * null reference if no active object has that name.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpTest : MonoBehaviour
{
	public int experience;

	public static void ResetPlayerPrefs()
	{
		Debug.Log("ResetPlayerPrefs");
		// DeleteAll removes every stored key, and Save writes the now-empty store to disk at once
		// instead of waiting for the application to quit.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}

	public static void UnlockAll()
	{
		Debug.Log("!!!Unlock All!!!");
	}

	public static void DailyRewardAllFinished()
	{
		Debug.Log("!!! DailyRewardsAll !!!");
	}

    //Capture Screenshot
	public static void SaveScreenShoot()
	{
		string folder = Application.dataPath + "/DataSave";
		// The folder is created on first use so the capture has a directory to write into.
		if(!System.IO.Directory.Exists(folder))
		{
			System.IO.Directory.CreateDirectory(folder);
		}
		// Date and time parts are not zero-padded, so a capture at 9:05:07 ends in "_9_5_7.png",
		// and two captures within the same second get the same path.
		string path = Application.dataPath + "/DataSave/scr_" + System.DateTime.Now.Year + "_" + System.DateTime.Now.Month + "_" + System.DateTime.Now.Day + "_" +
			System.DateTime.Now.Hour + "_" + System.DateTime.Now.Minute + "_" + System.DateTime.Now.Second + ".png";
		Application.CaptureScreenshot(path);
		Debug.Log("--- TakeScreenShot : " + path);
	}
	/// <summary>
	/// Depth-first recursion over descendants only, so the root itself is never checked. Nothing
	/// checks for an existing copy, so a second call adds a second component to each matching
	/// control.
	/// </summary>
	public static void AddScirptToGuiELements(GameObject root)
	{
		foreach (Transform child in root.transform)
		{
			GameObject child_go = child.gameObject;
			if(child_go.transform.GetComponent<Button>() != null || child_go.transform.GetComponent<Slider>() != null || child_go.transform.GetComponent<ScrollRect>() != null || child_go.transform.GetComponent<Scrollbar>() != null)
				child_go.AddComponent<ScrollBarDisableRotOfModel>();
			AddScirptToGuiELements(child_go);
		}
	}

	public static void AddHolders()
	{
        // GameObject.Find returns null when no active object is named "Canvas", and the .transform
        // access then throws.
        Transform Canvas = GameObject.Find("Canvas").transform;

        //Root Holder

        GameObject holder = new GameObject("NativeAdsMasterHolder", typeof(RectTransform));
		// SetParent keeps the world transform by default, so the local scale and z are reset below
		// to undo the Canvas's own scaling and depth.
		holder.transform.SetParent(Canvas);
		holder.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
		holder.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
		holder.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
		holder.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
		// Parks the master holder 1000 units below the Canvas centre.
		holder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -1000);
		// Keeps x and y and zeroes only the local z, so the holder lies on the Canvas plane after
		// the world-preserving reparent.
		holder.GetComponent<RectTransform>().localPosition = new Vector3(holder.GetComponent<RectTransform>().localPosition.x, holder.GetComponent<RectTransform>().localPosition.y, 0);

		GameObject holder1 = new GameObject("NativeAdsScrollHolder", typeof(RectTransform));
		holder1.transform.SetParent(holder.transform);
		holder1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
		holder1.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
		holder1.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
		holder1.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
		holder1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		holder1.GetComponent<RectTransform>().localPosition = new Vector3(holder1.GetComponent<RectTransform>().localPosition.x, holder1.GetComponent<RectTransform>().localPosition.y, 0);

        //MainMenu
        Transform temp = CheckParent(Canvas, "MainMenu/Play");
        if (temp != null)
        {
			holder1 = new GameObject("NativeAdsHolder", typeof(RectTransform));
			holder1.transform.SetParent(temp);
			holder1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			holder1.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
			holder1.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
			holder1.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
			holder1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -255);
			holder1.GetComponent<RectTransform>().localPosition = new Vector3(holder1.GetComponent<RectTransform>().localPosition.x, holder1.GetComponent<RectTransform>().localPosition.y, 0);
        }

        //Style Menu
        temp = CheckParent(Canvas, "FaceCustomMenu");
        if (temp != null)
        {
	        // Slides the hair panel to x = -1200 and keeps its current y.
	        Transform temp2 = temp.Find("Panel/HairSurgeryPanel");
	        if(temp2 != null)
				temp2.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1200, temp2.GetComponent<RectTransform>().anchoredPosition.y);

	        temp2 = temp.Find("Next");
	        if (temp2 != null)
		        temp2.SetAsLastSibling();

	        holder1 = new GameObject("NativeAdsHolder", typeof(RectTransform));
			holder1.transform.SetParent(temp);
	        // childCount already includes the new holder. With 5 existing children, the count
	        // becomes 6 and the holder goes to index 4, so the last child (Next, if found) stays
	        // drawn on top.
	        holder1.transform.SetSiblingIndex(temp.childCount - 2);
			holder1.GetComponent<RectTransform>().localScale = new Vector3(0.7f, 0.7f, 0.7f);
			// Anchored and pivoted at bottom centre, so the holder's bottom edge sits 170 units
			// above the menu's bottom.
			holder1.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0);
			holder1.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0);
			holder1.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0);
	        holder1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 170);
			holder1.GetComponent<RectTransform>().localPosition = new Vector3(holder1.GetComponent<RectTransform>().localPosition.x, holder1.GetComponent<RectTransform>().localPosition.y, 0);

	        // Animator and CanvasGroup are added bare, with no controller or alpha set here.
	        holder1.AddComponent<UnityEngine.Animator>();
	        holder1.AddComponent<CanvasGroup>();

			// The "Stand" child is a 480x317 Image with preserveAspect on; no sprite is assigned
			// here.
			GameObject holderSkin = new GameObject("Stand", typeof(RectTransform));
			holderSkin.transform.SetParent(holder1.transform);
			holderSkin.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -139);
			holderSkin.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			holderSkin.GetComponent<RectTransform>().sizeDelta = new Vector2(480, 317);
			holderSkin.GetComponent<RectTransform>().localPosition = new Vector3(holderSkin.GetComponent<RectTransform>().localPosition.x, holderSkin.GetComponent<RectTransform>().localPosition.y, 0);
			holderSkin.AddComponent< CanvasRenderer>();
			holderSkin.AddComponent<Image>();
			holderSkin.GetComponent<Image>().preserveAspect = true;
        }

		//Hair Selection
		temp = CheckParent(Canvas, "HairTypePanel/HairTypes");
		if(temp != null)
		{
			holder1 = new GameObject("NativeAdsHolder", typeof(RectTransform));
			holder1.transform.SetParent(temp);
			holder1.GetComponent<RectTransform>().localScale = new Vector3(0.56f, 0.56f, 0.56f);
			holder1.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
			holder1.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
			// The pivot is at the bottom while the anchors are centred, so (30, -380) positions
			// the holder's bottom edge relative to the panel centre.
			holder1.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
			holder1.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
			holder1.GetComponent<RectTransform>().anchoredPosition = new Vector2(30, -380);
			holder1.GetComponent<RectTransform>().localPosition = new Vector3(holder1.GetComponent<RectTransform>().localPosition.x, holder1.GetComponent<RectTransform>().localPosition.y, 0);
		}

		//ShareMenu
		temp = CheckParent(Canvas, "ShareMenu");
		if(temp != null)
		{
			holder1 = new GameObject("NativeAdsHolder", typeof(RectTransform));
			holder1.transform.SetParent(temp);
			holder1.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
			holder1.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0);
			holder1.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0);
			holder1.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0);
			holder1.GetComponent<RectTransform>().anchoredPosition = new Vector2(26, 171);
			holder1.GetComponent<RectTransform>().localPosition = new Vector3(holder1.GetComponent<RectTransform>().localPosition.x, holder1.GetComponent<RectTransform>().localPosition.y, 0);
		}
	}

	private static Transform CheckParent(Transform root, string path)
	{
		// Transform.Find follows a slash-separated path of direct children, not a search by name
		// at any depth.
		Transform temp = root.Find(path);
		if (temp != null)
			return temp;
		Debug.LogError("Nepostoji putanja: " + path);
		return null;
	}
	/// <summary>
	/// Each path mirrors one created by AddHolders. Find removes only the first match, so copies
	/// left by repeated AddHolders calls survive one RemoveHolders call.
	/// </summary>
	public static void RemoveHolders()
	{
		Transform Canvas = GameObject.Find("Canvas").transform;

		DestroyHolder(Canvas, "NativeAdsMasterHolder");
		DestroyHolder(Canvas, "MainMenu/Play/NativeAdsHolder");
		DestroyHolder(Canvas, "FaceCustomMenu/NativeAdsHolder");
		DestroyHolder(Canvas, "HairTypePanel/HairTypes/NativeAdsHolder");
		DestroyHolder(Canvas, "ShareMenu/NativeAdsHolder");
	}

	private static void DestroyHolder(Transform root, string path)
	{
		// Missing paths are ignored silently here, unlike CheckParent, which logs an error.
		Transform temp = root.Find(path);
		if (temp != null)
		{
			temp.transform.SetParent(null);
			// DestroyImmediate removes the object within this call, so a Find right afterwards no
			// longer sees it.
			UnityEngine.Object.DestroyImmediate(temp.gameObject);
		}
	}
}
