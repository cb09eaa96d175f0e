/*
 * At Start, writes to the GUIText both the raw text and ArabicFixer's output, with tashkeel and
 * Hindu numerals off, to contrast them.
 */
using UnityEngine;
using ArabicSupport;

public class SetArabicTextExample : MonoBehaviour
{

	public string text;
	
	void Start ()
	{
		gameObject.GetComponent<GUIText>().text = "This sentence (wrong display):\n" + text  + "\n\nWill appear correctly as:\n" + ArabicFixer.Fix (text, false, false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
