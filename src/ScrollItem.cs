/*
 * Generic base for one row of a Scroll list. It holds the row's data of type T, and on Start it
 * wires the GameObject's Button so a click runs the subclass's OnClick, plays the click sound and
 * requests an ad for the click event. Subclasses supply SetData, OnLanguageChange and
 * RefreshUnlockItemData, which Scroll reaches by SendMessage.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class ScrollItem<T> : MonoBehaviour
{
    public T data;
    protected Button button;

	// Use this for initialization
	protected void Start () {
        button = gameObject.GetComponent<Button>();
        ButtonSetup(button);
    }

    /// <summary>
    /// RemoveAllListeners drops only listeners added from script, so calling this twice still
    /// leaves one click handler, and listeners assigned in the Inspector stay.
    /// </summary>
    protected void ButtonSetup(Button but) {
        but.onClick.RemoveAllListeners();
        but.onClick.AddListener(() => { handleButton(); });
    }

    private void handleButton()
    {
        Debug.Log("Button pressed!");
        OnClick();
        SoundManager.PlayClick();
        ZenvirixCMS.Instance.ShowAd("click");
    }

    /// <summary>
    /// index counts the Inspector-assigned listeners; RuntimeOnly turns one on during play, and Off
    /// silences it.
    /// </summary>
    public void setOnOnClickAction(int index)
    {
        button.onClick.SetPersistentListenerState(index, UnityEventCallState.RuntimeOnly);
    }
    public void setOffOnClickAction(int index)
    {
        button.onClick.SetPersistentListenerState(index, UnityEventCallState.Off);
    }

    public static GameObject lastCenaPressed;
    public void ResetCenaAnimator()
    {
        Debug.Log("ResetCenaAnimator()");
    }

    public abstract void OnClick();
    public abstract void SetData(System.Object objData);
    public abstract void OnLanguageChange();
    public abstract void RefreshUnlockItemData();
}
