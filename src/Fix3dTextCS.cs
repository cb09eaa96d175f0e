using UnityEngine;
using ArabicSupport;

public class Fix3dTextCS : MonoBehaviour
{
	
	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
	
	// Use this for initialization
	void Start ()
	{
		// ArabicFixer reshapes the Arabic letters and reverses them so TextMesh, which renders
		// left to right, shows them correctly; it runs once, so later edits to text are not
		// applied.
		gameObject.GetComponent<TextMesh>().text = ArabicFixer.Fix (text, tashkeel, hinduNumbers);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
}
