/*
 * Keeps track of which Menu is shown and drives panel animators. ShowMenu closes the current menu,
 * remembers it as LastMenu and opens the new one. PlayOpenAnimation toggles animators so that at
 * most one tracked animator, openObject, is open at a time. PlayStopAnimation saves that animator
 * in lastOpenObject so ShowLastAnimation can reopen it.
 */
using System.Collections;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public Menu CurrentMenu;
    public Menu LastMenu;

    [HideInInspector] public Animator openObject;
    public Animator lastOpenObject;
    public GameObject[] disabledObjects;

    private void Awake()
    {
    }

    private void Start()
    {
        if (disabledObjects != null)
        {
            for (int i = 0; i < disabledObjects.Length; i++)
            {
                disabledObjects[i].SetActive(false);
            }
        }

        // Here menu equals CurrentMenu, so ShowMenu opens it only if it is named "MainMenu". In
        // that case LastMenu also becomes that same menu.
        ShowMenu(CurrentMenu);
    }

    public void ShowMenu(Menu menu)
    {
        if (menu != null)
        {
            // Asking for the menu that is already current does nothing, except for "MainMenu",
            // which is closed and opened again.
            if (CurrentMenu != menu || CurrentMenu.name == "MainMenu")
            {
                Debug.Log("ShowMenu: " + menu.name);
                if (CurrentMenu != null)
                {
                    CurrentMenu.IsOpen = false;
                }
                // Only one level of history is kept. Calling ShowLastMenu twice swaps back and
                // forth between the same two menus.
                LastMenu = CurrentMenu;
                CurrentMenu = menu;
                CurrentMenu.gameObject.SetActive(true);
                CurrentMenu.IsOpen = true;
            }
        }
    }

    public void ShowLastMenu()
    {
        if (LastMenu != null)
        {
            ShowMenu(LastMenu);
        }
    }

    /// <summary>
    /// Waits GlobalVariables.timeForScrollRefresh seconds before setting IsOpen again, which gives
    /// the close transition time to play.
    /// </summary>
    IEnumerator PlayOpenCorutine(Animator animator)
    {
        yield return new WaitForSeconds(GlobalVariables.timeForScrollRefresh);
        animator.SetBool("IsOpen", true);
    }

    public void PlayReOpenAnimation(Animator animator)
    {
        // An open animator is closed at once and reopened after the delay. A closed animator opens
        // immediately.
        if (animator.GetBool("IsOpen"))
        {
            animator.SetBool("IsOpen", false);
            // Stopping by name cancels any reopen still pending from an earlier call, so only the
            // latest delay runs.
            StopCoroutine("PlayOpenCorutine");
            StartCoroutine("PlayOpenCorutine", animator);
        }
        else
        {
            animator.SetBool("IsOpen", true);
        }
    }

    public void PlayOpenSingleAnimaton(Animator animator)
    {
        animator.SetBool("IsOpen", true);
    }

    public void PlayOpenSingleAnimatonTrigger(Animator animator)
    {
        animator.SetTrigger("IsOpenTrigger");
    }

    public void PlayStopSingleAnimaton(Animator animator)
    {
        animator.SetBool("IsOpen", false);
    }

    public void PlayOpenAnimation(Animator animator)
    {
        Debug.Log("Animator " + animator.gameObject.name);
        if (openObject)
        {
            Debug.Log("Animator " + openObject.gameObject.name);
        }

        if (!animator.gameObject.activeSelf)
        {
            animator.gameObject.SetActive(true);
        }

        // Calling this on the animator that is already open closes it, which makes it a toggle. A
        // different animator first closes the previous one.
        if (openObject != animator)
        {
            if (openObject != null)
            {
                PlayStopAnimation(openObject);
            }
            animator.SetBool("IsOpen", true);
            openObject = animator;
        }
        else
        {
            PlayStopAnimation(openObject);
        }
    }

    public void PlayStopAnimation(Animator animator)
    {
        // Always clears openObject and saves its old value, even when the animator passed in is
        // not openObject.
        lastOpenObject = openObject;
        openObject = null;
        if (animator.GetBool("IsOpen"))
        {
            animator.SetBool("IsOpen", false);
        }
    }

    public bool IsCurrentMenuEdit()
    {
        if (CurrentMenu.name == "BuildMode2")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reopening goes through PlayOpenAnimation, which stops any open animator and so overwrites
    /// lastOpenObject again.
    /// </summary>
    public void ShowLastAnimation()
    {
        if (lastOpenObject != null)
        {
            PlayOpenAnimation(lastOpenObject);
        }
    }
}
