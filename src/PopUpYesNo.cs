/*
 * Configures a yes/no pop-up by name. The name picks a text entry from
 * LanguageManager.listPopUpText and decides which persistent onClick listeners of the yes button
 * stay enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopUpYesNo : MonoBehaviour
{
	
	public Text textPitanje;
	public Text textBtnYes;

	public Button btnYes;
	/// <summary>
	/// Maps a pop-up name to a DataPopUpAction; "deleteSave" uses text entry 2 and listener 1.
	/// </summary>
	Dictionary<string,DataPopUpAction> dicPopUpSet;

	void Awake(){
		dicPopUpSet=new Dictionary<string, DataPopUpAction> ();

		DataPopUpAction deleteSave=new DataPopUpAction(2,new int[]{1});
		dicPopUpSet.Add ("deleteSave", deleteSave);
	}

	public void SetPopUp(string namePopUp){

		// An unknown name only logs an error and leaves the texts and listeners as they were.
		if (dicPopUpSet.ContainsKey (namePopUp)) {
			DataPopUpAction popUpSet = dicPopUpSet [namePopUp];
			SetPopUp (popUpSet);

		} else {
			Debug.LogError ("Ne postoji kljuc -"+namePopUp+"- u hesh tabeli");
		}
	}
	void SetPopUp(DataPopUpAction popUp){
		textPitanje.text = LanguageManager.listPopUpText [popUp.index].pitanje;
		textBtnYes.text = LanguageManager.listPopUpText [popUp.index].buttonYes;

		ResetAllListener ();

		// Every listener is switched off first, then listener 0 always comes back on together with
		// the listed ones. For deleteSave that means listeners 0 and 1.
		btnYes.onClick.SetPersistentListenerState (0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);

		foreach (int index in popUp.arrIndexAction) {
			btnYes.onClick.SetPersistentListenerState (index, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
		}
	}


	void ResetAllListener(){

		for (int i = 0; i < btnYes.onClick.GetPersistentEventCount (); i++) {
			btnYes.onClick.SetPersistentListenerState (i, UnityEngine.Events.UnityEventCallState.Off);
		}
	}

	public void DeleteSaveItem(){
		// scrollLoadForDelete must be set before the yes button runs this; otherwise only an error
		// is logged.
		if (GlobalVariables.scrollLoadForDelete!=null) {
			GlobalVariables.scrollLoadForDelete.DeleteItemData ();
		} else {
			Debug.LogError ("Item za brisanje nije upisan u globalnu promenjivu - GlobalVariables.scrollLoadForDelete");
		}
	}

}

/// <summary>
/// index selects the pop-up text, and arrIndexAction lists the inspector positions of the yes
/// button's persistent listeners to enable.
/// </summary>
class DataPopUpAction{
	public  int index;
	public  int[] arrIndexAction;


	public DataPopUpAction(int index_C,int[] arrIndexAction_C)
	{
		this.index=index_C;
		this.arrIndexAction=arrIndexAction_C;
	}
}
