/*
 * Connects the game to the current Android activity for ads, actions, remote values, server time
 * and in-app purchases. Each outgoing call gets UnityPlayer.currentActivity through
 * AndroidJavaClass and calls a Java method by name. Any exception is caught and only logged, so
 * callers never see a failure. The string handlers split '#'-separated messages and update the
 * static flags, statusText, unlockAllPrice or nativePlacmentID. They also pass results on to
 * popUpInfo, Aplikacija and PlayerPrefs. One instance is kept across scene loads and is reached
 * through Instance.
 */
#region

using System;
using System.Globalization;
using UnityEngine;

#endregion

[RequireComponent(typeof(Input))]
public class ZenvirixCMS : MonoBehaviour
{
    /// <summary>
    /// Shared text that each method sets before logging. A handler whose switch matches no case
    /// logs the previous message again.
    /// </summary>
    private string statusText;
    private string optionID;
    private string fieldID;
    public PopUpInfo popUpInfo;

    /// <summary>
    /// Static, so the flags outlive any single instance. onCMSReady sets cmsReady, and BannerAlert
    /// is the only place that sets bannerReady, always to true.
    /// </summary>
    public static bool cmsReady;
    public static bool bannerReady;

    public bool transferObjectsBetweenScenes = true;

    private static ZenvirixCMS instance;

    public static ZenvirixCMS Instance
    {
        get
        {
            // Looked up lazily and cached. Returns null if no ZenvirixCMS is in the loaded scenes.
            if (instance == null)
                instance = FindObjectOfType(typeof (ZenvirixCMS)) as ZenvirixCMS;
            return instance;
        }
    }

    private void Awake()
    {
        name = GetType().Name;

        if (transferObjectsBetweenScenes)
        {
            // Survives scene loads, so the cached Instance reference stays valid after a scene
            // change. A copy from a later load of the scene hands its popup to the kept one and
            // destroys itself.
            DontDestroyOnLoad(gameObject);
            if (FindObjectsOfType(GetType()).Length > 1)
            {
                foreach (ZenvirixCMS cms in FindObjectsOfType(GetType()))
                {
                    cms.popUpInfo = popUpInfo;
                }
                // DestroyImmediate removes the duplicate within Awake, before any later lookup in
                // the same frame can find it.
                DestroyImmediate(gameObject);
            }
        }
    }

    /// <summary>
    /// Holds the string "null" until NativeAdsResults stores a non-null ID.
    /// </summary>
    public static string nativePlacmentID = "null";

    /// <summary>
    /// Price passed to Aplikacija until PriceInApp receives an "unlockAll#price" message.
    /// </summary>
    private string unlockAllPrice = "4.99$";

    void Start()
    {
    }


    private void Logger(String text)
    {
        Debug.Log(text);
    }

    /// <summary>
    /// Only "true" and "false" are handled. "true" also asks the Java side for the native ad ID
    /// right away.
    /// </summary>
    private void onCMSReady(string msg)
    {
        switch (msg)
        {
            case "true":
                cmsReady = true;
                statusText = "CMS je inicijalizovan :)";
                GetNativeAdID();
                break;
            case "false":
                statusText = "Doslo je do greske, CMS jos uvek nije inicijalizovan!";
                cmsReady = false;
                break;
        }

        Logger(statusText);
    }

    #region User Interaction methods

    public void TurnOffUserInteraction()
    {
        Logger("TurnOffUserInteraction");
        Input.TurnOffUserInteraction();
    }

    public void TurnOnUserInteraction()
    {
        Logger("TurnOnUserInteraction");
        Input.TurnOnUserInteraction();
    }

    #endregion

    #region Get Reward value methods

    /// <summary>
    /// Expects at least three '#'-separated parts in the form option#field#value. For example,
    /// "daily#dailyReward#50" gives opt "daily", field "dailyReward" and val "50". With fewer than
    /// three parts the indexing throws IndexOutOfRangeException.
    /// </summary>
    private void ValueFromServer(string msg)
    {
        string[] arrString = msg.Split('#');

        string opt = arrString[0];
        string field = arrString[1];
        string val = arrString[2];
        statusText = "Procitana vrednost za option:" + opt + " i field:" + field + " sa servera je: " + val;

        switch (field)
        {
            case "dailyReward":
                break;
            case "facebookPostReward":
                break;
        }

        Logger(statusText);
    }

    /// <summary>
    /// "Unavailable" only logs and leaves bannerReady as it was.
    /// </summary>
    private void BannerAlert(string message)
    {
        switch (message)
        {
            case "Ready":
                statusText = "Banner ready!";
                bannerReady = true;

                break;
            case "Unavailable":
                statusText = "Banner unavailable!";
                break;
        }

        Logger(statusText);
    }

    /// <summary>
    /// An empty amount gives "Reward finnished " with no amount after it.
    /// </summary>
    private void RewardFinished(string amount)
    {
        string rewardAmountText = string.Empty;

        if (amount != string.Empty)
        {
            rewardAmountText = "Nagrade : " + amount;
        }

        statusText = "Reward finnished " + rewardAmountText;

        Logger(statusText);
    }

    /// <summary>
    /// Expects a message of the form status#action. For "reward", "Ready" starts the "Reward"
    /// action at once and "NotReady" shows the noVideoAvailable alert. That branch leaves
    /// statusText unchanged, so the final log repeats earlier text.
    /// </summary>
    private void isActionLoadedResult(string fullMessage)
    {
        string[] msgArray = fullMessage.Split('#');

        string msg = msgArray[0];
        string action = msgArray[1];

        if (action == "reward")
        {
            switch (msg)
            {
                case "Ready":
                    Instance.StartCMSAction("Reward");


                    break;
                case "NotReady":
                    popUpInfo.ShowAlert(LanguageManager.noVideoAvailable);
                    break;
            }
        }
        else
        {
            switch (msg)
            {
                case "Ready":
                    statusText = "Action sa imenom: " + action + " je dostupan";
                    break;
                case "NotReady":
                    statusText = "Action sa imenom: " + action + " nije dostupan";
                    break;
            }
        }

        Logger(statusText);
    }


    private void CurrentTime(string date)
    {
        DateTime myDate;


        // Parses only the exact layout "dd.MM.yyyy HH:mm:ss" with invariant culture. Any other
        // layout throws FormatException. The log then formats myDate with the current culture.
        myDate = DateTime.ParseExact(date, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);

        statusText = "Trenutno vreme na serveru je: " + myDate;

        Logger(statusText);
    }

    #endregion

    #region Android related methods

    public void ShowBanner(string actionName)
    {
        statusText = "Kliknut je ShowBanner";
        Logger(statusText);

        try
        {
            // The using blocks dispose the Java class and activity handles after each call. The
            // same pattern appears in every native call below.
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("showBanner", actionName);
            }
        }
        catch
        {
            Logger("Error Contacting Android!");
        }
    }

    public void HideBanner()
    {
        statusText = "Kliknut je HideBanner";
        Logger(statusText);

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("hideBanner");
            }
        }
        catch
        {
            Logger("Error Contacting Android!");
        }
    }

    public void GetCurrentTimeFromServer()
    {
        statusText = "Kliknuto je GetCurrentTimeFromServer";
        Logger(statusText);

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("getCurrentTimeFromServer");
            }
        }
        catch
        {
            Logger("Error Contacting Android!");
        }
    }

    /// <summary>
    /// ShowAd and isActionLoadedResult both reach the Java startAction through this method, passing
    /// the action name unchanged.
    /// </summary>
    public void StartCMSAction(string actionName)
    {
        statusText = "Kliknut je StartCMSAction za " + actionName;
        Logger(statusText);

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("startAction", actionName);
            }
        }
        catch
        {
            Logger("Error Contacting Android!");
        }
    }

    public void IsActionLoaded(string actionName)
    {
        statusText = "Kliknut je isActionLoaded za ID " + actionName;
        Logger(statusText);

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Gives no result here; this only sends the question to the Java side.
                obj_Activity.Call("isActionLoaded", actionName);
            }
        }
        catch
        {
            Logger("Error Contacting Android!");
        }
    }

    public void GetValueFromServer(string optionName, string valueName)
    {
        statusText = "Kliknut je GetValueFromServer sa optionName-om: : " + optionName + " valueName-om: " + valueName;
        Logger(statusText);

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Both names are passed to the Java getValue method as strings.
                obj_Activity.Call("getValue", optionName, valueName);
            }
        }
        catch
        {
            Logger("Error Contacting Android!");
        }
    }

    [Obsolete]
    private void VideoADAlert(string message)
    {
        switch (message)
        {
            case "Ready":
                statusText = "VIDEO IS READY";
                break;
            case "NotReady":
                statusText = "VIDEO IS NOT READY";
                statusText = "Video nije dostupan";
                break;
            case "Started":
                statusText = "VIDEO AD STARTED";

                break;
            case "Ended":
                statusText = "VIDEO AD ENDED";

                break;
            case "Reward":
                statusText = "Dobio si nagradu od XXX coin-a";
                break;
        }

        Logger(statusText);
    }

    [Obsolete]
    private void InterstitialStatus(string fullMessage)
    {
        // Expects status#ID. A message without '#' throws IndexOutOfRangeException on msgArray[1].
        string[] msgArray = fullMessage.Split('#');

        string msg = msgArray[0];
        string ID = msgArray[1];

        switch (msg)
        {
            case "Ready":
                statusText = "Interstitial sa ID-jem: " + ID + " je dostupan";
                break;
            case "NotReady":
                statusText = "Interstitial sa ID-jem: " + ID + " nije dostupan";
                break;
        }

        Logger(statusText);
    }

    [Obsolete]
    private void ReturnedValueFromServer(string msg)
    {
        // The order here is value#option#field, unlike ValueFromServer, which expects
        // option#field#value.
        string[] arrString = msg.Split('#');

        string val = arrString[0];
        string opt = arrString[1];
        string field = arrString[2];


        switch (opt)
        {
            case "10":
                switch (field)
                {
                    case "83":
                        statusText = "Procitana vrednost 1 sa servera je: " + val + " , za optionID: " + opt + " , za fieldID: " + field;
                        break;
                    case "102":
                        statusText = "Procitana vrednost 2 sa servera je: " + val + " , za optionID: " + opt + " , za fieldID: " + field;
                        break;
                }
                break;
            case "12":
                switch (field)
                {
                    case "100":
                        statusText = val + " , optionID: " + opt + " , fieldID: " + field;
                        break;
                }
                break;
        }
    }

    [Obsolete]
    public void ShowBanner(int ID)
    {
        statusText = "Kliknut je ShowBanner";

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("showBanner");
            }
        }
        catch
        {
            Logger("Error Contacting Android!");
        }
    }

    [Obsolete]
    public void SetOptionID(int option_ID)
    {
        // Stored as a string for the parameterless GetValueFromServer, so set both IDs before
        // calling it.
        optionID = option_ID.ToString();
    }

    [Obsolete]
    public void SetFieldID(int field_ID)
    {
        fieldID = field_ID.ToString();
    }

    [Obsolete]
    public void ShowVideoAd(int ID)
    {
    }

    [Obsolete]
    public void IsVideoReady(int ID)
    {
        statusText = "Kliknut je isVideoReady za ID " + ID;

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("isVideoReady", ID.ToString());
            }
        }
        catch
        {
            Logger("Error Contacting Android!");
        }
    }

    [Obsolete]
    public void IsInterstitialReady(int ID)
    {
        statusText = "Kliknut je IsInterstitialReady za ID " + ID;

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("IsInterstitialReady", ID.ToString());
            }
        }
        catch
        {
            Logger("Error Contacting Android!");
        }
    }

    [Obsolete]
    public void GetValueFromServerWithValues(int option_ID, int field_ID)
    {
        statusText = "Kliknut je GetValueFromServer sa optionID-jem: " + option_ID + " , i fieldID-jem: " + field_ID;

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("getValueFromServer", option_ID.ToString(), field_ID.ToString());
            }
        }
        catch
        {
           Logger("Error Contacting Android!");
        }
    }

    [Obsolete]
    public void GetValueFromServer()
    {
        // Sends whatever SetOptionID and SetFieldID stored last. If they were never called, both
        // fields are still null.
        statusText = "Kliknut je GetValueFromServer sa optionID-jem: " + optionID + " , i fieldID-jem: " + fieldID;

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("getValueFromServer", optionID, fieldID);
            }
        }
        catch
        {
          Logger("Error Contacting Android!");
        }
    }

    [Obsolete]
    public void ShowZenvirixCMSInterstial(int ID)
    {
        statusText = "Kliknut je ShowInterstial/VideoAd sa ID-jem: " + ID;

        try
        {
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("ShowZenvirixCMSInterstitial", ID.ToString());
            }
        }
        catch
        {
          Logger("Error Contacting Android!");
        }
    }

    #endregion

    #region IAP

    public void PriceInApp(string message)
    {
        // Expects product#price. For example, "unlockAll#2.99$" sets unlockAllPrice to "2.99$".
        // Split always returns at least one element. "unlockAll" with no '#' throws on
        // elements[1]. Other products leave the price unchanged, but the current unlockAllPrice is
        // still passed to Aplikacija.
        string[] elements = message.Split(new string[] {"#"}, StringSplitOptions.None);

        if (elements.Length > 0)
        {
            switch (elements[0])
            {
                case "unlockAll":
                    unlockAllPrice = elements[1];
                    break;
                case "unlockVehicle":

                    break;
            }
        }

        Aplikacija.Instance.SetUnlockPrice(unlockAllPrice);
    }

    public void InAppPurchased(string message)
    {
        Debug.Log("InAppPurchased: " + message);
        // Only the exact strings "unlockAll" and "RemoveAds" are acted on. Each stores the flag 1
        // in PlayerPrefs and saves at once so the purchase persists across restarts.
        if (message == "unlockAll")
        {
            PlayerPrefs.SetInt("unlockAll", 1);
            PlayerPrefs.Save();
            GlobalVariables.isUnlockAll = true;
            Aplikacija.Instance.SetUnlockAll();
            // Sets GlobalVariables.isUnlockAll before Aplikacija unlocks and refreshes the
            // scrolls.
            Aplikacija.Instance.RefreshScrollAfterUnlockAll();
        }
        else if (message == "RemoveAds")
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
            PlayerPrefs.Save();

            // The native side is told to remove ads, then the banner is hidden and Aplikacija is
            // updated.
            ZenvirixCMSBinding.sendMessage("removeADs");
            HideBanner();
            Aplikacija.Instance.SetRemoveAds();
        }
    }

    #endregion


    public void ShowAd(string akcija)
    {
        // Goes through the static Instance, so the call reaches the component kept across scenes
        // even when invoked on another copy.
        ZenvirixCMS.Instance.StartCMSAction(akcija);
    }

    public void Buy(string product)
    {
        // BuyUnlockAll and BuyRemoveAds send the same names that InAppPurchased checks for.
        ZenvirixInAppBinding.sendMessage(product);
    }

    public void BuyUnlockAll()
    {
        Buy("unlockAll");
    }

    public void BuyRemoveAds()
    {
        Buy("RemoveAds");
    }

    public void Restore()
    {
        Buy("Restore");
    }

    public void NativeAdsResults(string placmentID)
    {
        // A null ID leaves the previous nativePlacmentID in place.
        if (placmentID != null)
        {
            ZenvirixCMS.nativePlacmentID = placmentID;
            Debug.Log("NativeAdsResults : " + placmentID);
        }
        else
        {
            Debug.LogError("NativeAdsResults : Error: Null value");
        }
    }

    /// <summary>
    /// Called by onCMSReady when it receives "true".
    /// </summary>
    public void GetNativeAdID()
    {
        try
        {
            Debug.Log("Call GetNativeAdID() on WamsReady");
            using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj_Activity = c.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("getNativeId");
            }
        }
        catch
        {
           Logger("Error Contacting Android!");
        }
    }
}
