/*
 * Row for one saved design in the load list. Its Load button loads the design through SaveManager.
 * Its Delete button records the row in GlobalVariables.scrollLoadForDelete, and DeleteItemData
 * later removes the design's files and the row. ScrollLoad calls RefreshItem for rows in view and
 * ClearItemTexture for the rest, so thumbnails are read from disk only while visible.
 * DownloadImage limits parallel loads through the shared counter GlobalVariables.semafor and gives
 * its place back on every way out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;

public class ScrollItemLoad : ScrollItem<SaveItem> {

    private GameObject loading;
    private bool isDirty;
    private Texture2D tex;
    // The thumbnail request, and how many of GlobalVariables.semafor's places this row's
    // DownloadImage holds; a row destroyed while it holds some gives them back in OnDestroy.
    private WWW www;
    private int heldSemafor;

	// Use this for initialization
	new public void Start () {
        // Hides the base Start. The button field ends up holding the Delete button, so
        // setOnOnClickAction and setOffOnClickAction act on Delete, while Load gets the click
        // handler through ButtonSetup.
        loading = transform.Find("Images").Find("Loading").gameObject;

        //Load button
        button = transform.Find("Load").GetComponent<Button>();
        ButtonSetup(button);
        //Delete button
        button = transform.Find("Delete").GetComponent<Button>();
        button.onClick.AddListener(() => { OnDelete(); });
    }

    public override void OnClick()
    {
        Debug.Log("Klikno na Load " + data.indexName);
        Aplikacija.Instance.gameObject.GetComponent<SaveManager>().LoadDesign(data);
    }

    public override void SetData(System.Object objData)
    {
        Debug.Log("SetDataLoadSave");
        data = (SaveItem)objData;
        Debug.Log(data);
        // Scroll sends SetData right after adding the component, before Unity's Start, so Start is
        // run here to find the buttons and the loading indicator.
        if (button == null) {
            Start();
        }
    }

    public override void OnLanguageChange()
    {
        Text buttonText = transform.Find("Load").Find("Text").GetComponent<Text>();
        Font fontBackup = buttonText.font;

        buttonText.text = LanguageManager.loadItem;

        buttonText.font = LanguageManager.Instance.GetFont(fontBackup);
    }

    void OnDelete()
    {
        Debug.Log("Button OnDelete!");
        GlobalVariables.scrollLoadForDelete = this;
    }

    public void DeleteItemData()
    {
        // Removes the thumbnail, the XML save and, for each number from 1 to 5, two texture files,
        // so up to twelve files in all; missing files are only logged.
        string path = GlobalVariables.GetDataPath() + "/thumbScreenShoot" + data.indexName.ToString() + ".png";
        if (File.Exists(path))
        {
            File.Delete(path);
            Debug.Log("Delete file at : " + path);
        }
        else
        {
            Debug.Log("Nepostoji file at : " + path);
        }

        path = GlobalVariables.GetDataPath() + "/Save/XML/SakaSave" + data.indexName.ToString() + ".xml";
        if (File.Exists(path))
        {
            File.Delete(path);
            Debug.Log("Delete file at : " + path);
        }
        else
        {
            Debug.Log("Nepostoji file at : " + path);
        }

        for (int i = 1; i <= 5; i++)
        {
            path = GlobalVariables.GetDataPath() + "/Save/Textures/TexCrtanje" + i.ToString() + "_" + data.indexName.ToString() + ".png";
            if (File.Exists(path))
            {
                File.Delete(path);
                Debug.Log("Delete file at : " + path);
            }
            else
            {
                Debug.Log("Nepostoji file at : " + path);
            }

            path = GlobalVariables.GetDataPath() + "/Save/Textures/TexMaskaSljokice" + i.ToString() + "_" + data.indexName.ToString() + ".png";
            if (File.Exists(path))
            {
                File.Delete(path);
                Debug.Log("Delete file at : " + path);
            }
            else
            {
                Debug.Log("Nepostoji file at : " + path);
            }
        }

        Parser.DeleteSaveItemXML(data);
        // The parent is fetched before clearItem detaches the row, and the delayed pass
        // re-evaluates the remaining rows once this one is gone.
        ScrollLoad scl = transform.parent.GetComponent<ScrollLoad>();
        scl.Invoke("OnScrolling", 0.5f);

        clearItem();
    }

    public void RefreshItem()
    {
        // Loads only when no texture is held. Unity's overloaded equality makes a texture
        // destroyed by ClearItemTexture compare equal to null, so scrolling back into view loads
        // it again.
        if (tex == null)
        {
            string pathToImage = GlobalVariables.GetDataPath() + "/thumbScreenShoot" + data.indexName.ToString() + ".png";
            StartCoroutine("DownloadImage", pathToImage);
        }
    }

    public void ClearItemTexture()
    {
        Image thisTexImgButton = gameObject.transform.Find("Images").Find("Image").GetComponent<Image>();
        thisTexImgButton.sprite = null;
        thisTexImgButton.color = Color.black;
        Destroy(tex);
    }

    public void clearItem()
    {
        isDirty = true;
        data = null;
        // Detaching takes the row out of the scroll's child list at once, because Destroy only
        // takes effect later, so the counts and loops in ScrollLoad.OnScrolling no longer see it.
        transform.parent = null;
        StopAllCoroutines();
        Destroy(tex);
        Destroy(this.gameObject);
    }

    void OnDestroy()
    {
        // StopAllCoroutines in clearItem can end DownloadImage between taking and returning its
        // place, so any places still held are returned here.
        if (heldSemafor > 0)
        {
            GlobalVariables.semafor -= heldSemafor;
            www.Dispose();
        }
    }

    public void StartLoadingAnimation()
    {
        loading.SetActive(true);
        loading.GetComponent<Animation>().Play("Loading0-360");
    }

    public void StopLoadingAnimation()
    {
        loading.GetComponent<Animation>().Stop("Loading0-360");
        loading.SetActive(false);
    }

    //Scroll u pozadini
    IEnumerator DownloadImage(string urlThumb)
    {
        StartLoadingAnimation();
        yield return new WaitForEndOfFrame();

        // Waits frame by frame for a free place; a load goes ahead only when the count is at most
        // semaforLimit. With a limit of 2, a third load starts while two are running, and a fourth
        // waits. If the row's data has changed to another save in the meantime, the paths differ
        // and the wait is dropped.
        while (GlobalVariables.semafor > GlobalVariables.semaforLimit)
        {
            string path = GlobalVariables.GetDataPath() + "/thumbScreenShoot" + data.indexName.ToString() + ".png";
            if (urlThumb != path)
            {
                StopLoadingAnimation();
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }
        GlobalVariables.semafor++;
        heldSemafor++;
        // From here on, only clearItem raises isDirty, which tells the remaining steps to discard
        // the result.
        isDirty = false;

        string url = urlThumb;
        if (url.Contains("://"))
        {
            www = new WWW(url);
            yield return www;
            if (www.error != null)
            {
                Debug.Log("--------------------------- " + www.error);
                www.Dispose();
                GlobalVariables.semafor--;
                heldSemafor--;
                StopLoadingAnimation();
                yield break;
            }
            if (isDirty)
            {
                Debug.Log("1. Thumb is dirty!!!");
                GlobalVariables.semafor--;
                heldSemafor--;
                StopLoadingAnimation();
                yield break;
            }
            tex = www.textureNonReadable;
            www.Dispose();
        }
        else
        {
            www = new WWW("file://" + url);
            yield return www;
            if (www.error != null)
            {
                Debug.Log("--------------------------- " + www.error);
                www.Dispose();
                GlobalVariables.semafor--;
                heldSemafor--;
                StopLoadingAnimation();
                yield break;
            }
            tex = www.textureNonReadable;
            www.Dispose();
        }
        yield return new WaitForEndOfFrame();
        if (isDirty)
        {
            Debug.Log("Thumb is dirty!!!");
            GlobalVariables.semafor--;
            heldSemafor--;
            StopLoadingAnimation();
            yield break;
        }
        if (tex != null)
        {
            Sprite spr = new Sprite();
            // Takes the centred square of a landscape image. For 1920 by 1080, x is (1920 - 1080)
            // / 2 = 420 and the square is 1080 pixels wide.
            spr = Sprite.Create(tex, new Rect((tex.width - tex.height) / 2, 0, tex.height, tex.height), new Vector2(0, 0));
            gameObject.transform.Find("Images").Find("Image").GetComponent<Image>().sprite = spr;
            gameObject.transform.Find("Images").Find("Image").GetComponent<Image>().color = Color.white;
        }
        yield return new WaitForEndOfFrame();
        GlobalVariables.semafor--;
        heldSemafor--;
        StopLoadingAnimation();
    }

    public override void RefreshUnlockItemData()
    {
    }
}
