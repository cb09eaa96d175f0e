/*
 * Deactivates its GameObject when called while its Animator's IsOpen bool is false; it needs an
 * Animator on the same object.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour {

	public DisableObject(){}

	public void DisableObjectFinction(){
		if (!GetComponent<Animator> ().GetBool ("IsOpen")) {
			gameObject.SetActive (false);
		}
	}
}
