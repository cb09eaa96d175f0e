using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class FacebookManager : MonoBehaviour
{
    public PopUpInfo popUpInfo;
    public Language_MainMenu langMain;
    public Language_Options langOptions;
    public GameObject loadingGear;

    private bool isInit = false;	

    public static bool Ulogovan = false;
    private DateTime timeToShowNextElement;

    private static bool otisaoDaLajkuje = false;
    public static string IDstranice = String.Empty;
    private bool leftApp = false;
    private bool callLogin = false;

    private static bool lajkovao = false;

    private static int nagrada;

    private int count = 0;

    public static string lokacijaProvere = "Shop";

    public Image uiImgShare;

    private static bool isLogin = false;
    private static bool isOpenPage = false;

    private bool isAlreadyCallGetPermisson;
    private bool isShareTextPost;
    public string textToShare = string.Empty;
    public void SetLoginButtonText()
    {
    }
    private void StartLoadingAnimation()
    {
        loadingGear.SetActive(true);
        // A clip named Loading0-360 must exist on the gear's Animation component.
        loadingGear.GetComponent<Animation>().Play("Loading0-360");
    }
    private void StopLoadingAnimation()
    {
        loadingGear.GetComponent<Animation>().Stop("Loading0-360");
        loadingGear.SetActive(false);
    }
    void Awake()
    {
        // This keeps the object across scene changes; the static login fields persist regardless.
        DontDestroyOnLoad(gameObject);
        StopLoadingAnimation();
    }

    void Start()
    {
        SetLoginButtonText();
    }
    void OnInitComplete()
    {
    }
    void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? " + isGameShown);
    }
    public void FacebookLogin()
    {
      
    }
    public void AutoLogin()
    {
        // isInit starts false, so until it is set, a request only raises callLogin.
        if (isInit)
            UserLogin();
        else
            callLogin = true;
    }

    public void SetLogedIn()
    {
        SetLoginButtonText();
        Debug.Log("Login successfull");
    }

    void ShowLoginPopUp()
    {
        Debug.Log("ShowLoginPopUp()");
        if (leftApp == true)
        {
        }
    }

    public void UserLogin()
    {
        isLogin = true;
        FacebookLogin();
    }
    public void UserLogOut()
    {
    }

    public void OnLogoutComplete()
    {
    }


    private void UploadPhotoOnFacebook()
    {
    }

    public void SharePost(string text)
    {
        textToShare = text;
        Debug.Log("__________SharePost()__________SharePost");
        SharePost();
    }

    public void SharePost()
    {
        
    }

    public void ShareTextPost()
    {
        
    }

    public void OpenPage()
    {
        
    }

    IEnumerator otvaranjeStranice(string url)
    {
        // It is cleared first so that only a change during the wait below counts.
        leftApp = false;
        Application.OpenURL("fb://page/" + IDstranice);
        Debug.Log("poceo da otvara");
        timeToShowNextElement = DateTime.Now.AddSeconds(1);
        // This polls once per frame until one second of wall-clock time has passed, using
        // DateTime.Now rather than game time.
        while (DateTime.Now < timeToShowNextElement)
            yield return null;

        if (leftApp == true)
        {
            leftApp = false;
            Debug.Log("ima facebook aplikaciju trebalo bi");
        }
        else
        {
            // This is the fallback taken when leftApp stayed false through the wait.
            Application.OpenURL(url);
            Debug.Log("nema facebook aplikaciju izgleda, otvara url");
        }
    }
}
