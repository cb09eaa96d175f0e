/*
 * Shows a text alert that hides itself after three seconds, and each new ShowAlert restarts the
 * timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopUpInfo : MonoBehaviour
{
	public Text textPitanje;

	public void ShowAlert(string info){
		textPitanje.text=info;
		gameObject.SetActive (true);

		transform.parent.GetComponent<MenuManager>().PlayOpenAnimation(gameObject.GetComponent<Animator> ());
		// Stopping the coroutine by name works only because it is also started by name, so a
		// repeated alert gets a full three seconds.
		StopCoroutine ("HideAlertAfterWait");
		StartCoroutine ("HideAlertAfterWait",3f);
	}
	IEnumerator HideAlertAfterWait(float time){
		yield return new WaitForSeconds (time);
		HideAlert ();
	}
	public void HideAlert(){
		StopAllCoroutines ();
		gameObject.SetActive (false);
	}
}
