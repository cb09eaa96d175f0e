using UnityEngine;
using System.IO;

public class ThumbCreator : MonoBehaviour
{
    public HelpScript helpScript;

    public GameObject holderHairCut, holderGlasses, holderHats, holderHeadwraps, glava;

    public GameObject holderBasePony;

    private string tagException;

    private bool isFirstTime = true;

    private Vector3[] arrPosition, arrRotation, arrRotationGirl;

    public Camera kamera;
    
    #region build-in unity

    void Start()
    {
        tagException = "hair_holder";
        // destination folder for creating 
        var path = Path.Combine(GlobalVariables.GetDataPath(), "Thumbs");

        if (!Directory.Exists(path))
        {
            // create a direcorty
            Directory.CreateDirectory(path);
        }

        // All hair starts hidden so that each item can be shown alone.
        helpScript.SetActiveAllObject(holderHairCut, false, "hair_holder");
        // This throws if the hair holder has no "Ponytail/Base" child.
        holderBasePony = holderHairCut.transform.Find("Ponytail").Find("Base").gameObject;

        arrPosition = new Vector3[7];
        arrRotation = new Vector3[7];
        arrRotationGirl = new Vector3[8];

        // pos rot rot
        // ButtonFrontAll
        arrPosition[0] = new Vector3(0.349f, 0.954f, -9.758f);
        arrRotation[0] = new Vector3(0, 325f, 0);
        arrRotationGirl[0] = new Vector3(0f, 180f, 0f);

        // ButtonBunAll
        arrPosition[1] = new Vector3(0.3f, 1.05f, -9.6f);
        arrRotation[1] = new Vector3(0, 325f, 0);
        arrRotationGirl[1] = new Vector3(0, 290, 0);

        // ButtonPonytailBack
        arrPosition[2] = new Vector3(0.549f, 0.954f, -9.758f);
        arrRotation[2] = new Vector3(0, 325f, 0);
        arrRotationGirl[2] = new Vector3(0, 243, 0);

        // ButtonAccessoriesGlasses
        arrPosition[3] = new Vector3(0.26f, 0.9f, -9.7f);
        arrRotation[3] = new Vector3(0, 325f, 0);
        // 243 - 63 = 180.
        arrRotationGirl[3] = new Vector3(0, arrRotationGirl[2].y - 63f, 0);

        // ButtonAccessoriesHats
        arrPosition[4] = new Vector3(0.98f, 0.99f, -10.66f);
        arrRotation[4] = new Vector3(0, 325f, 0);
        arrRotationGirl[4] = new Vector3(15.31f, 141.18f, 0);

        // ButtonAccessoriesHeadwraps
        arrPosition[5] = new Vector3(1.09f, 0.59f, -10.38f);
        arrRotation[5] = new Vector3(0, 325f, 0);
        arrRotationGirl[5] = new Vector3(37.7f, 127.92f, 0.04f);

        // ButtonSidePonytailAll
        arrPosition[6] = new Vector3(0.39f, 0.85f, -9.89f);
        arrRotation[6] = new Vector3(0, 325f, 0);
        // 243 - 103 = 140.
        arrRotationGirl[6] = new Vector3(0, arrRotationGirl[2].y - 103, 0);

        SetPositionCamera("start");
    }

    private void SetPositionCamera(string name) 
    {
        // Tags with no case, such as "start", "hair_bangs" and "hair_pony_front", fall back to the
        // front view at index 0.
        int index = 0;
        switch (name) 
        {
            case "hair_pony_bun":
                index = 1;
                break;
            case "hair_pony_tail":
                index = 2;
                break;
            case "glasses":
                index = 3;
                break;
            case "hat":
                index = 4;
                break;
            case "headwrap":
                index = 5;
                break;
            case "hair_pony_tail_side":
                index = 6;
                break;
        }

        kamera.transform.localPosition = arrPosition[index];
        kamera.transform.localEulerAngles = arrRotation[index];
        // This turns the model itself (the parent of the hair holder) rather than the camera.
        holderHairCut.transform.parent.localEulerAngles = arrRotationGirl[index];
    }

    void Update()
    {
        if (isFirstTime)
        {
            isFirstTime = false;
            StartCoroutine("MakeAllThumbs");
        }
    }
    #endregion

    #region all works

    System.Collections.IEnumerator MakeAllThumbs()
    {
        // Each yield waits for the whole holder to finish, so holders never overlap.
        yield return StartCoroutine("StartThumbCreator", holderHairCut);
        yield return StartCoroutine("StartThumbCreator", holderGlasses);
        yield return StartCoroutine("StartThumbCreator", holderHats);
        yield return StartCoroutine("StartThumbCreator", holderHeadwraps);
    }

    System.Collections.IEnumerator StartThumbCreator(GameObject root)
    {
        // loop all adn addjust position
        foreach (Transform child in root.transform)
        {
            GameObject t = child.gameObject;

            if (t.tag != tagException) // hair holder is not captured itself, only its children
            {
                if (t.tag == "hair_bangs" || t.tag == "hair_pony_front" || t.tag == "hair_pony_bun" || t.tag == "hair_pony_tail" || t.tag == "hair_pony_tail_side" || t.tag == "glasses" || t.tag == "hat" || t.tag == "headwrap")
                {
                    glava.SetActive(false);
                }
                else
                {
                    glava.SetActive(true);
                }

                GameObject baseHair = null;
                
                if (t.tag == "hair_pony_bun" || t.tag == "hair_pony_tail" || t.tag == "hair_pony_front")
                {
                    baseHair = GetBaseHair(t.name);
                    if (baseHair == null)
                    {
                        // This also skips the recursive descent below, so the item's children are
                        // never captured.
                        continue;
                    }
                }

                SetPositionCamera(t.tag);

                t.SetActive(true);

                string nameForSave = t.name[t.name.Length - 1].ToString() == "A" ? t.name.Substring(0, t.name.Length - 1) : t.name;
                // Example: "Bun3PA" loses the "A" to become "Bun3P", then loses the "P" to become
                // "Bun3"; the pony's "DP" mode goes whole, so "Tail2DP" becomes "Tail2". Names must
                // not be empty, or the indexing throws.
                nameForSave = nameForSave[nameForSave.Length - 1].ToString() == "P" ? nameForSave.Substring(0, nameForSave.Length - (nameForSave.EndsWith("DP") ? 2 : 1)) : nameForSave;

                // Items that reduce to the same name write the same PNG, and the later one
                // overwrites the earlier.
                yield return StartCoroutine("SaveScreen", nameForSave);

                t.SetActive(false);
            }

            // This recurses into every child, including the hair holder itself, so items nested at
            // any depth are captured.
            yield return StartCoroutine("StartThumbCreator", t);
        }
    }

    public void SetActiveNotNull(GameObject go, bool value)
    {
        if (go != null) go.SetActive(value);
    }

    System.Collections.IEnumerator SaveScreen(string texName)
    {
        // ReadPixels reads the back buffer, so it must run after the frame has finished rendering
        // with the item shown.
        yield return new WaitForEndOfFrame();

        // This is a square of screen width. The read rect is centred vertically and assumes a
        // portrait screen (height at least width). For example, 1080x1920 gives a y offset of
        // (1920-1080)/2 = 420.
        Texture2D texture = new Texture2D(Screen.width, Screen.width, TextureFormat.ARGB32, false);

        //read pixels will read from the currently active render texture(so make sure to set it to your new 
        //  texture) and then update the texture with the pixel values. this will update mip levels and 
        //  pixel values, but not compress or opperate on pixel data.

        //Reads the screen display pixel into the Texture2D that is being called.This resizes the the 
        //  texture to that of the current render:

        texture.ReadPixels(new Rect(0f, (Screen.height - Screen.width) / 2, Screen.width, Screen.width), 0, 0);

        //Applies the pixel into the Texture2D. pass in false if the texture resizing is not needed.

        texture.Apply(false, false);

        yield return new WaitForEndOfFrame();

        //Encodes the texture into the PNG image format:

        byte[] bytes = texture.EncodeToPNG();

        File.WriteAllBytes(GlobalVariables.GetDataPath() + "/Thumbs/" + texName + ".png", bytes);

        Debug.Log("+ NapravljenThumb : " + texName + ".png");

        yield return null;
        // The texture is freed after every capture so that memory does not grow across many items.
        DestroyObject(texture);       
    }

    private GameObject GetBaseHair(string ponyName)
    {
         Transform t = null;
        string str = ponyName.Substring(ponyName.Length - 1);
        string name_baseHair = "HairBase";

        // Any other suffix counts as "A". For example, "Pony2" gives "HairBasePA", "Pony2P" gives
        // "HairBaseDP", and "Pony2B" gives null.
        if (str != "A" && str != "B" && str != "C" && str != "D" && str != "P") str = "A";

        if (str == "A") name_baseHair += "PA";
        else if (str == "P") name_baseHair += "DP";
        else return null;

        t = holderBasePony.transform.Find(name_baseHair);

        if (t != null) 
        { 
            return t.gameObject;
        }

        return null;
    }

    #endregion
}
