/*
 * Wraps a UI panel that an Animator opens and closes with the bool "IsOpen". The panel takes
 * clicks and blocks raycasts only while animation layer 0 is in its "Open" state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    private Animator _animtor;
    private CanvasGroup _cancvasGroup;

    public bool IsOpen
    {
        get { return _animtor.GetBool("IsOpen"); }
        set { _animtor.SetBool("IsOpen", value); }
    }


    public void Awake()
    {
        _animtor = GetComponent<Animator>();
        _cancvasGroup = GetComponent<CanvasGroup>();
        var rt = GetComponent<RectTransform>();
        // Sets both offsets to zero so the rect exactly covers its anchor area.
        rt.offsetMin = rt.offsetMax = Vector2.zero;
    }

    public void ResetObject()
    {
        gameObject.SetActive(false);
    }

    private void Update()
    {
        //for hiding the canvas when its not active
        if (_animtor.GetCurrentAnimatorStateInfo(0).IsName("Open"))
        {
            _cancvasGroup.interactable = _cancvasGroup.blocksRaycasts = true;
        }
        else
        {
            _cancvasGroup.interactable = _cancvasGroup.blocksRaycasts = false;
        }
    }
}
