/*
 * Holds the set of face-shape parameters. SkinItem pairs a parameter name and weight with its head
 * and piercing blend-shape indices. SkinData builds one SkinItem per name in
 * GlobalVariables.skinParamNames in its constructor and looks items up by name, and SetSkinData
 * copies only the texture name and the weights from another instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkinItem
{
    public string name;
    public int index;
    public int indexPiercing;
    public float value;

    /// <summary>
    /// The parameters come in the order name, value, index, piercing index, which differs from the
    /// field order.
    /// </summary>
    public SkinItem(string n, float v, int i, int ip)
    {
        name = n;
        index = i;
        indexPiercing = ip;
        value = v;
    }
}

public class SkinData
{
    public string texName;
    Dictionary < string, SkinItem > dicSkinParam;

    public SkinData()
    {
        dicSkinParam = new Dictionary<string, SkinItem>();
        for (int i = 0; i < GlobalVariables.skinParamNames.Length; i++)
        {
            string paramName = GlobalVariables.skinParamNames[i];
            // The three global arrays are read at the same position i, so the two index arrays
            // must be at least as long as the name list.
            SkinItem paramItem = new SkinItem(paramName, 0f, GlobalVariables.skinParamIndex[i], GlobalVariables.skinPiercingParamIndex[i]);
            dicSkinParam.Add(paramName, paramItem);
        }
    }
    public void SetParam(string name, float value)
    {
        // The indexer throws KeyNotFoundException for any name not in the global list, and so does
        // every lookup below.
        dicSkinParam[name].value = value;        
    }

    public SkinItem SetParamGetIndex(string name, float value)
    {
        dicSkinParam[name].value = value;        
        return dicSkinParam[name];
    }

    public SkinItem GetItem(string name)
    {
        return dicSkinParam[name];
    }

    public float GetParam(string name)
    {
        return dicSkinParam[name].value;
    }

    public int GetIndex(string name)
    {
        return dicSkinParam[name].index;
    }

    public void SetSkinData(SkinData data)
    {
        this.texName = data.texName;

        for (int i = 0; i < GlobalVariables.skinParamNames.Length; i++)
        {
            string paramName = GlobalVariables.skinParamNames[i];
            dicSkinParam[paramName].value = data.dicSkinParam[paramName].value;
        }
    }

}
