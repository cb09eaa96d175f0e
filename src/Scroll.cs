/*
 * Builds and services a list of UI rows inside a ScrollRect. A hidden child named ButtonEmpty is
 * the row template. AddList clears the old rows, clones the template once per item, attaches a row
 * component chosen by type name and hands each item to it with SendMessage("SetData"). Requests
 * from outside or from scrolling only raise flags, and LateUpdate carries them out, so several
 * requests in one frame collapse into a single pass.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class Scroll : MonoBehaviour
{

    /// <summary>
    /// Template row, found by name in Awake and kept inactive. Every loop over children skips it by
    /// that name, so no real row may be named ButtonEmpty.
    /// </summary>
    protected GameObject buttonEmpty;

    /// <summary>
    /// Set from outside or by AddList. LateUpdate clears each flag and sends OnLanguageChange or
    /// RefreshUnlockItemData once to every child except the template.
    /// </summary>
    public bool refreshLaguage = false;
    public bool refreshPrice = false;

    /// <summary>
    /// While true, ScrollingFromUpdate returns at once. AddList sets it, and the ClearFlag call it
    /// schedules two seconds later clears it.
    /// </summary>
    protected bool onClear = false;

    //Scroll u pozadini
    private bool inScrollFunction = false;
    private bool isCalled = false;

    public void Awake()
    {
        buttonEmpty = transform.Find("ButtonEmpty").gameObject;
        buttonEmpty.SetActive(false);
        // Assumes the parent holds a ScrollRect. The listener only raises isCalled, so a scroll
        // movement does no work until LateUpdate.
        this.transform.parent.GetComponent<ScrollRect>().onValueChanged.AddListener((arg0) => { OnScrolling(); });
    }

    private void LateUpdate()
    {
        if (refreshLaguage)
        {
            refreshLaguage = false;
            foreach (Transform child in transform)
            {
                if (child.name != "ButtonEmpty")
                {
                    child.SendMessage("OnLanguageChange");
                }
            }
        }
        //Scroll u pozadini
        if (isCalled)
        {
            isCalled = false;
            ScrollingFromUpdate();
        }
        if (refreshPrice)
        {
            refreshPrice = false;
            foreach (Transform child in transform)
            {
                if (child.name != "ButtonEmpty")
                {
                    child.SendMessage("RefreshUnlockItemData");
                }
            }
        }
    }
    public void ClearScroll()
    {
        for (int i = 0; inScrollFunction && (i < 1000); i++)
        {
        }
        foreach (Transform child in transform)
        {
            if (child.name != "ButtonEmpty")
            {
                Debug.Log("DestroyItem");
                Destroy(child.gameObject);
            }
        }
    }

    private void ClearFlag()
    {
        Debug.Log("ClearFlag");
        onClear = false;
        OnScrolling();
    }

    /// <summary>
    /// SetParent keeps the world transform by default, so the local scale is set again afterwards
    /// to match the template.
    /// </summary>
    public GameObject AddButton()
    {
        GameObject button = Instantiate(buttonEmpty, buttonEmpty.transform.position, buttonEmpty.transform.rotation);
        button.SetActive(true);
        button.transform.SetParent(this.transform);
        button.transform.localScale = buttonEmpty.transform.localScale;

        return button;
    }

    /// <summary>
    /// The component is added before Unity has run its Start, so a row's SetData must work without
    /// Start; ScrollItemLoad calls Start itself for that reason.
    /// </summary>
    public void AddButton(string componentName, System.Object data)
    {
        GameObject button = AddButton();
        button.AddComponent(System.Type.GetType(componentName));
        button.GetComponent(System.Type.GetType(componentName)).SendMessage("SetData", data);
    }

    public void Test(int num)
    {
        ClearScroll();
        for (int i = 0; i < num; i++)
        {
            AddButton();
        }
    }

    /// <summary>
    /// For example, three items with name ScrollItemLoad give three active clones, each carrying a
    /// ScrollItemLoad fed one item. refreshLaguage makes the next LateUpdate label them in the
    /// current language.
    /// </summary>
    public void AddList(string name, List<System.Object> listItems)
    {
        onClear = true;
        ClearScroll();
        foreach (var item in listItems)
        {
            AddButton(name, item);
        }
        Invoke("ClearFlag", 2.0f);
        refreshLaguage = true;
    }

    public void OnScrolling()
    {
        isCalled = true;
    }

    /// <summary>
    /// Reads size and value from the horizontal scrollbar if there is one, otherwise from the
    /// vertical one; with neither, both stay 0 and an error is logged.
    /// </summary>
    private void ScrollingFromUpdate()
    {
        if (onClear)
        {
            return;
        }
        float num = this.transform.childCount - 1;
        float numOnePercent = 1 / num;
        float scrollBarSize = 0.0f;
        float scrollBarValue = 0.0f;
        if (this.transform.parent.GetComponent<ScrollRect>().horizontalScrollbar != null)
        {
            scrollBarSize = this.transform.parent.GetComponent<ScrollRect>().horizontalScrollbar.size;
            scrollBarValue = this.transform.parent.GetComponent<ScrollRect>().horizontalScrollbar.value;
        }
        else if (this.transform.parent.GetComponent<ScrollRect>().verticalScrollbar != null)
        {
            scrollBarSize = this.transform.parent.GetComponent<ScrollRect>().verticalScrollbar.size;
            scrollBarValue = this.transform.parent.GetComponent<ScrollRect>().verticalScrollbar.value;
        }
        else
        {
            Debug.LogError("Nemas prikacen ni jedan scrollbar");
        }
        // Visible window in 1-based row numbers, widened by one scrollbar size on each side.
        // ScrollLoad.OnScrolling uses the same formula, with a worked example there.
        float visibleFirst = ((1.0f - scrollBarValue) * num) - (scrollBarSize * num);
        float visibleLast = ((1.0f - scrollBarValue) * num) + (scrollBarSize * num) + 1;
        int i = 0;
        int numFrame = 0;
        inScrollFunction = true;
        inScrollFunction = false;
    }

}
