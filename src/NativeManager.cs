/*
 * Shows or hides the FaceCustomMenu child of the Canvas object, which is found once in Awake.
 * Showing it first calls MenuManager's stop animation on its Animator, then plays the open
 * animation half a second later through Invoke.
 */
using UnityEngine;

public class NativeManager : MonoBehaviour {

	public static float loadTime=15f;
	public static float refreshTime=45f;



	Transform outScreenParent;
	public Transform scrollParent;

	public Transform currentParent;
	public Transform currentParent2;



	Transform mainMenuHolder,  faceCustomMenuHolder, hairTypePanel, shareMenuHolder;

	void Awake()
	{
		faceCustomMenuHolder = GameObject.Find ("Canvas").transform.Find ("FaceCustomMenu");
	}

	public void ShowFaceCustomMenuHolder(bool flag)
	{
		faceCustomMenuHolder.gameObject.SetActive (flag);
		if (flag)
		{
			MenuManager menuManager = GameObject.Find ("Canvas").GetComponent<MenuManager> ();
			menuManager.PlayStopSingleAnimaton (faceCustomMenuHolder.GetComponent<Animator> ());
			// Invoke looks the method up by name, so renaming PlayAnimation silently stops the
			// open animation.
			Invoke ("PlayAnimation", 0.5f);
		}
	}


	public void PlayAnimation()
	{
		MenuManager menuManager = GameObject.Find ("Canvas").GetComponent<MenuManager> ();
		menuManager.PlayOpenSingleAnimaton (faceCustomMenuHolder.GetComponent<Animator> ());
	}
}
