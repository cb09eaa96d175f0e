/*
 * Maps the Escape key, which is also the Android back key, to whatever "back" means on the current
 * screen. Other code sets the string state through StateToEscape. Update checks for Escape every
 * frame and clicks the matching back or close button, so the same listeners run as for a tap. In
 * the "exit" state it starts the "Exit" action through ZenvirixCMS.Instance instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscapeButton : MonoBehaviour
{
    /// <summary>
    /// Holds one of the case labels in Update. Any other value falls to default, and Escape then
    /// does nothing.
    /// </summary>
    private string stateToEscape;

    public string StateToEscape
    {
        get { return stateToEscape; }
        set { stateToEscape = value; }
    }

    public Button btnBackToMainMenu;
    public Button btnBackToFaceMorf;
    public Button btnBackToHairModel;
    public Button btnBackToHairColor;
    public Button btnBackToHatGlasses;
    public Button btnLoadExit;
    public Button btnOptionsExit;
    public Button btnSharePictureExit;
    public Button btnShareTextExit;
    public Button btnPopUpTemplateNo;
    public MenuManager menuManger;
    public GameObject load;

    /// <summary>
    /// Runs before the first Update. A value assigned through StateToEscape before Start is
    /// therefore replaced with "exit".
    /// </summary>
    void Start()
    {
        stateToEscape = "exit";
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Radimo escape za " + stateToEscape);
            // Each screen state clicks the button for the screen one step back. For example,
            // "hairModel" clicks btnBackToFaceMorf. Overlay states click their close or No button
            // instead.
            switch (stateToEscape)
            {
                case "exit":
                    ZenvirixCMS.Instance.ShowAd("Exit");
                    break;
                case "faceMorf":
                    btnBackToMainMenu.onClick.Invoke();
                    break;
                case "hairModel":
                    btnBackToFaceMorf.onClick.Invoke();
                    break;
                case "hairColor":
                    btnBackToHairModel.onClick.Invoke();
                    break;
                case "hatGlasses":
                    btnBackToHairColor.onClick.Invoke();
                    break;
                case "saveShare":
                    btnBackToHatGlasses.onClick.Invoke();
                    break;
                case "sharePicture":
                    btnSharePictureExit.onClick.Invoke();
                    break;
                case "shareText":
                    btnShareTextExit.onClick.Invoke();
                    break;
                case "loadMenu":
                    btnLoadExit.onClick.Invoke();
                    break;
                case "options":
                    btnOptionsExit.onClick.Invoke();
                    break;
                case "popUpTemplate":
                    btnPopUpTemplateNo.onClick.Invoke();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Only "popUpTemplate" can change the state. When the load panel is active, the state returns
    /// to "loadMenu", so the next Escape closes the load menu. Otherwise the state is left as it
    /// is.
    /// </summary>
    public void SetBackStateEscape()
    {
        switch (stateToEscape)
        {
            case "popUpTemplate":
                if (load.activeSelf)
                {
                    stateToEscape = "loadMenu";
                }
                break;
            case "options":
                break;
            default:
                break;
        }
    }
}
