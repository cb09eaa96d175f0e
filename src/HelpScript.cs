/*
 * Walks UI hierarchies recursively to wire or change every control at once. At Awake it gives each
 * Button under the object named Canvas a click sound and an ad call keyed by the button's tag.
 * Other public walks add a ScrollBarDisableRotOfModel component to interactive controls, retag
 * buttons, or show and hide whole subtrees. Each walk visits every level below the given root
 * depth-first but never touches the root itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpScript : MonoBehaviour
{
    void Awake()
    {
        // Runs once per instance; a second call would stack duplicate listeners on every button.
        AddClickListenerToButtons(GameObject.Find("Canvas"));
        
    }
    
    public void AddScirptToGuiELements(GameObject root)
    {
        foreach (Transform child in root.transform)
        {
            GameObject tempGO = child.gameObject;

            if (tempGO.transform.GetComponent<Button>() != null
                || tempGO.transform.GetComponent<Slider>() != null
                || tempGO.transform.GetComponent<ScrollRect>() != null
                || tempGO.transform.GetComponent<Scrollbar>() != null
                )
            {
                // Each call adds another component, so walking the same tree twice doubles them.
                tempGO.AddComponent<ScrollBarDisableRotOfModel >();
            }

            AddScirptToGuiELements(tempGO);
        }
    }
    
    public void AddClickListenerToButtons(GameObject root)
    {

        foreach (Transform child in root.transform)
        {
            
            GameObject tempGO = child.gameObject;
            Button btnTemp = tempGO.GetComponent<Button>();
            
            if (btnTemp != null)
            {
                btnTemp.onClick.AddListener(delegate { ClickSound(); });
                // Listeners fire in the order added, sound first and then the ad for the button's
                // tag; btnTemp is declared inside the loop, so each delegate keeps its own button.
                btnTemp.onClick.AddListener(delegate { OpaliReklamu(btnTemp); });
            }
            AddClickListenerToButtons(tempGO);
        }
    }

    private void ClickSound()
    {
        SoundManager.PlayClick();
    }

    private void OpaliReklamu(Button btn)
    {
        ZenvirixCMS.Instance.ShowAd(btn.tag);
    }

    public void EditTagToGuiELements(GameObject root, string tagName)
    {
        foreach (Transform child in root.transform)
        {
            GameObject tempGO = child.gameObject;

            Button btnTemp = tempGO.GetComponent<Button>();
            if (btnTemp != null)
            {
                // Setting tag on a component changes its GameObject's tag, which is the value
                // OpaliReklamu later passes on.
                btnTemp.tag = tagName;
            }

            EditTagToGuiELements(tempGO, tagName);
        }
    }

    public void SetActiveAllObject(GameObject root, bool active, string tagException)
    {
        foreach (Transform child in root.transform)
        {
            GameObject tempGO = child.gameObject;

            // Only an object whose tag equals tagException is skipped; the recursion still enters
            // it, so its children are switched too.
            if (tempGO.tag != tagException) tempGO.SetActive(active);

            SetActiveAllObject(tempGO, active, tagException);
        }
    }
}
