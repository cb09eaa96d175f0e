/*
 * Makes a square screenshot of the design and hands it to a social network. ShareDesign hides the
 * UI camera, shows the app logo, grabs the middle square of the next rendered frame, saves it as
 * ShareScreenShoot.png in the data folder and shows it in the given Image. ShareTo(string) then
 * prepares the share text for the chosen target. ShareTo() sends it, either posting through
 * FacebookManager or calling a method of the Android activity with the saved file.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using UnityEngine.UI;

public class ShareManager : MonoBehaviour {

    private Texture2D textureShare;
    
    public Image uiImgShare;

    private Camera interfejsCamera;

    public GameObject appLogo;
    public GameObject rotationPointer;

    private FacebookManager facebookManager;
    public InputField inputShareText;
    private string functionShare = string.Empty;

    void Awake() {
        interfejsCamera = GameObject.Find("UiCamera").GetComponent<Camera>();
        facebookManager = GameObject.Find("FacebookManager").GetComponent<FacebookManager>();
        float aspectRatio = (float)Screen.width / Screen.height;
        // Moves the logo in depth by 1.26 minus the aspect ratio; a 1080 by 1920 portrait screen
        // gives 1.26 - 0.5625 = 0.6975.
        appLogo.transform.localPosition = new Vector3(appLogo.transform.localPosition.x, appLogo.transform.localPosition.y, (1.26f - aspectRatio));
    }

    public void SetShareDesign(Image img)
    {
        if (img != null)
        {
            uiImgShare = img;
            StartCoroutine("ShareDesign");
        }
        else
        {
            Debug.LogError("SetShareDesign get null for Image UI");
        }
    }

    IEnumerator ShareDesign()
    {
        //Hide UICamera
        interfejsCamera.enabled = false;
        //Show App logo
        appLogo.SetActive(true);
        rotationPointer.SetActive(false);

        Destroy(textureShare);
        // Waiting for the end of the frame lets the frame be drawn without the UI and with the
        // logo before the pixels are read.
        yield return new WaitForEndOfFrame();
        
        textureShare = new Texture2D(Screen.width, Screen.width, TextureFormat.RGB24, false);

        // Reads a Screen.width square centred vertically; on a 1080 by 1920 screen its bottom edge
        // sits at (1920 - 1080) / 2 = 420.
        textureShare.ReadPixels(new Rect(0, ((Screen.height - Screen.width) / 2), Screen.width, Screen.width), 0, 0);
        textureShare.Apply(false, false);

        yield return new WaitForEndOfFrame();
        Byte[] bytes = textureShare.EncodeToPNG();
        File.WriteAllBytes(GlobalVariables.GetDataPath() + "/ShareScreenShoot.png", bytes);

        if (textureShare != null)
        {
            Sprite spr = new Sprite();
            // The texture is square, so this y offset is 0 and the sprite covers the whole
            // capture.
            spr = Sprite.Create(textureShare, new Rect(0, (textureShare.height - textureShare.width) / 2, textureShare.width, textureShare.width), new Vector2(0, 0));
            uiImgShare.sprite = spr;
        }
        else {
            Debug.LogError("Textura screen shoot shared je prazna - null");
        }
        //Show UICamera
        interfejsCamera.enabled = true;
        //Hide App logo
        appLogo.SetActive(false);
        rotationPointer.SetActive(true);
    }

    public void ShareTo(string fun)
    {
        functionShare = fun;
        switch (functionShare)
        {
            case "ShareToFacebook":
                inputShareText.text = " ";
                break;
            // Instagram takes no prepared text and is sent at once; Facebook and Twitter are sent
            // by a later ShareTo() call.
            case "ShareToInstagram":
                ShareTo();
                break;
            case "ShareToTwitter":
                inputShareText.text = Aplikacija.Instance.rateUrlGooglePlay;
                break;
            default:
                break;
        }
    }
    public void ShareTo()
    {
        switch (functionShare)
        {
            case "ShareToFacebook":
                facebookManager.SharePost(inputShareText.text);
                break;
            case "ShareToInstagram":
            case "ShareToTwitter":
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject cc = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        // The Java method called is the one named by functionShare, and it
                        // receives the file that ShareDesign saved, so ShareDesign has to run
                        // first.
                        cc.Call(functionShare, GlobalVariables.GetDataPath() + "/ShareScreenShoot.png", inputShareText.text);
                    }
                }
                break;
            default:
                break;
        }
        Debug.Log("ShareTo: " + functionShare);
        Debug.Log("ShareText: " + inputShareText.text);
    }
}
