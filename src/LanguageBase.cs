/*
 * Keeps UI Text fonts matched to the current language. A subclass fills listTextStructura in
 * SetList, and SetFont swaps each entry's font through LanguageManager.Instance.
 */
#define USE_ARABIC

using UnityEngine;
using System.Collections.Generic;
using ArabicSupport;
using UnityEngine.UI;

public abstract class LanguageBase : MonoBehaviour
{
    public List<TextSturuktua> listTextStructura;

    public abstract void OnLanguageChange();
    protected abstract void SetList();


    public void Inicijalizacija()
    {
        if (listTextStructura == null)
        {
            listTextStructura = new List<TextSturuktua>();
        }
    }

    /// <summary>
    /// SetList is called only when the list is null. After Inicijalizacija the list is empty, and
    /// SetFont walks it as it is.
    /// </summary>
    public void SetFont()
    {
        if (listTextStructura == null)
        {
            SetList();
        }

        foreach (TextSturuktua item in listTextStructura)
        {
            item.SetFont();
        }
    }

}

public class TextSturuktua
{
    public Text textGUI;
    public Font fontStart;

    public TextSturuktua(Text txt)
    {
        textGUI = txt;
        // The font at construction is kept, so each later swap maps from the original font and
        // repeated language changes do not chain.
        fontStart = textGUI.font;
    }

    public void SetFont()
    {
        textGUI.font = LanguageManager.Instance.GetFont(fontStart);
    }
}
