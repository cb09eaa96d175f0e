/*
 * Load-screen variant of Scroll whose rows are ScrollItemLoad. OpenScroll fills it from
 * Parser.listSaveItem, and OnScrolling finds the rows in view from the vertical scrollbar, loading
 * their thumbnails and releasing the others.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrollLoad : Scroll
{

    public void OpenScroll()
    {
        List<object> l = Parser.listSaveItem;

        AddList("ScrollItemLoad", l);
        // AddList leaves onClear set until its delayed ClearFlag runs, so clearing it here lets
        // the pass scheduled after 0.1 seconds run.
        onClear = false;
        //Scroll u pozadini
        Invoke("OnScrolling", 0.1f);
    }

    /// <summary>
    /// Hides Scroll.ClearScroll rather than overriding it, so AddList, compiled in Scroll, still
    /// calls the base version that destroys rows. This one only drops textures and leaves onClear
    /// set.
    /// </summary>
    new public void ClearScroll()
    {
        onClear = true;
        foreach (Transform child in transform)
        {
            if (child.name != "ButtonEmpty")
            {
                Debug.Log("DestroyItem");
                child.GetComponent<ScrollItemLoad>().ClearItemTexture();
            }
        }
    }

    //Scroll u pozadini
    new public void OnScrolling()
    {
        if (onClear)
        {
            return;
        }
        // num excludes the template. With 10 rows, a vertical value of 1 (top) and size 0.3, the
        // window is -3 to 4, so rows 1 to 4 load and rows 5 to 10 are cleared; at value 0.5 the
        // window becomes 2 to 9.
        float num = this.transform.childCount - 1;
        float numOnePercent = 1 / num;
        // Needs a vertical scrollbar, unlike the base version, which also accepts a horizontal
        // one.
        float scrollBarSize = this.transform.parent.GetComponent<ScrollRect>().verticalScrollbar.size;
        float scrollBarValue = this.transform.parent.GetComponent<ScrollRect>().verticalScrollbar.value;
        float visibleFirst = ((1.0f - scrollBarValue) * num) - (scrollBarSize * num);
        float visibleLast = ((1.0f - scrollBarValue) * num) + (scrollBarSize * num) + 1;
        int i = 0;
        foreach (Transform child in transform)
        {
            if (onClear)
            {
                return;
            }
            if (child.name != "ButtonEmpty")
            {
                i++;
                if ((i >= visibleFirst) && (i <= visibleLast))
                {
                    child.GetComponent<ScrollItemLoad>().RefreshItem();
                }
                else
                {
                    child.GetComponent<ScrollItemLoad>().ClearItemTexture();
                }
            }
        }
    }
}
