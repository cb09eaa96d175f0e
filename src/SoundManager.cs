/*
 * Keeps four child sound objects behind static methods, so any code can play the click, shutter,
 * buy and popout sounds without a reference. The on/off state lives in the static soundOn and is
 * stored in PlayerPrefs under SoundOn as 1 or 0; every Play method checks it. The object survives
 * scene loads, and an extra copy that appears when a scene reloads removes itself in Awake.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private static GameObject click;
    private static GameObject shutter;
    private static GameObject buy;
    private static GameObject popout;
    public static bool soundOn;

    /// <summary>
    /// Awake and Start both look up the child sound objects. A duplicate that ran Awake later
    /// reruns the surviving instance's Start, so the static references point at it again.
    /// </summary>
    private void Awake()
    {
        click = transform.Find("SoundClick").gameObject;
        shutter = transform.Find("SoundShutter").gameObject;
        buy = transform.Find("SoundBuy").gameObject;
        popout = transform.Find("SoundPopout").gameObject;

        if (PlayerPrefs.HasKey("SoundOn"))
        {
            // Any stored value other than 0 counts as on; with no stored value, sound is switched
            // on and that choice is saved.
            soundOn = (PlayerPrefs.GetInt("SoundOn") == 0) ? false : true;
        }
        else
        {
            SoundOn();
        }

        DontDestroyOnLoad(gameObject);
        //Singleton prave probleme kad se resetuje unity scena
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            // The duplicate is destroyed at once rather than at the end of the frame, so the
            // FindObjectOfType call that follows finds the surviving instance.
            DestroyImmediate(gameObject);
            ((SoundManager)FindObjectOfType(GetType())).Start();
        }
    }

    void Start()
    {
        click = transform.Find("SoundClick").gameObject;
        shutter = transform.Find("SoundShutter").gameObject;
        buy = transform.Find("SoundBuy").gameObject;
        popout = transform.Find("SoundPopout").gameObject;
    }

    public static void SoundSwitch()
    {
        if (soundOn)
        {
            SoundOff();
        }
        else
        {
            SoundOn();
        }
    }

    public static void SoundOff()
    {
        soundOn = false;
        PlayerPrefs.SetInt("SoundOn", 0);
        PlayerPrefs.Save();
    }

    public static void SoundOn()
    {
        soundOn = true;
        PlayerPrefs.SetInt("SoundOn", 1);
        PlayerPrefs.Save();
    }

    public static void PlayClick()
    {
        // These calls work only after some instance's Awake has filled the static references.
        if ((click.GetComponent<AudioSource>() != null) && (soundOn))
        {
            click.GetComponent<AudioSource>().Play();
        }
    }
    public static void PlayShutter()
    {
        if ((shutter.GetComponent<AudioSource>() != null) && (soundOn))
        {
            shutter.GetComponent<AudioSource>().Play();
        }
    }
    public static void PlayBuy()
    {
        if ((buy.GetComponent<AudioSource>() != null) && (soundOn))
        {
            buy.GetComponent<AudioSource>().Play();
        }
    }
    public static void PlayPopout()
    {
        if ((popout.GetComponent<AudioSource>() != null) && (soundOn))
        {
            popout.GetComponent<AudioSource>().Play();
        }
    }
    public static void PlayThumbnail()
    {
        PlayClick();
    }
}
