/*
 * Backs an options menu: Start shows SoundManager's static sound flag on the toggle sprite and
 * reapplies the saved language, and the public methods serve as button handlers. A language is
 * identified by the clicked button's GameObject name, which is passed to LanguageManager; that
 * button's sprite becomes the current-language image.
 */
using UnityEngine;
using UnityEngine.UI;

public class AplicationOption : MonoBehaviour {

	public Image soundButton; //playSound ili stopSound
	public Image curentlanguageImage; 

	public Sprite sprtSoundOn, sprtSoundOff;

	public Transform btnLanguageHolder; //draggosu kjse gi stavam copiranite GameObjecti 

	public AplicationOption(){}

	void Awake(){		
	}

	void Start () {
		SetStartSound ();
		SetStartLanguage ();
	}
	
	//language
	public void SetLanguage(GameObject button){
		Debug.Log ("Jezik za namestanje: " + button.name);
		curentlanguageImage.sprite = button.GetComponent<Image> ().sprite;
		LanguageManager.Instance.setChangeLanguageSceneMenu (button.name);
	}

	private void SetStartLanguage(){
		string startLang = "_eng";
		if (PlayerPrefs.HasKey ("choosenLanguage")) {
			startLang = PlayerPrefs.GetString ("choosenLanguage");
		}
		// Without a saved choice the child named _eng is used; Find yields null if no child of
		// btnLanguageHolder has the stored name, so saved keys must match button names.
		GameObject g = btnLanguageHolder.Find (startLang).gameObject;
		SetLanguage (g);
	}
	//SOUND

	public void SetStartSound(){
		if (!SoundManager.soundOn) {
			SetSoundOff ();
		} else {
			SetSoundOn ();
		}
	}
	public void SetSound(){
		if (SoundManager.soundOn) {
			SetSoundOff ();
		} else {
			SetSoundOn ();
		
		}

	}

	private void SetSoundOn(){
		SoundManager.SoundOn ();
		soundButton.sprite = sprtSoundOn;
	}
	private void SetSoundOff(){
		SoundManager.SoundOff ();
		soundButton.sprite = sprtSoundOff;
	}

	//rate
	public void RateApp(){
		Application.OpenURL (Aplikacija.Instance.rateUrlGooglePlay);
	}
}
