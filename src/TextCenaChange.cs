/*
 * Instance versions of the preference helpers; UnlockAll stores 1 under "unlockAll" and saves
 * immediately.
 */
using UnityEngine;

public class TextCenaChange : MonoBehaviour
{
	public int experience = 0;

	public void ResetPlayerPrefs()
	{
		Debug.Log("ResetPlayerPrefs");
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}

	public void UnlockAll()
	{
		Debug.Log("!!!Unlock All!!!");
		PlayerPrefs.SetInt("unlockAll", 1);
		PlayerPrefs.Save();
	}
}
