/*
 * Opens the item list for a category. OpenScroll maps the category name to a shop category read
 * from Parser and to the row component name that this GameObject's Scroll attaches to each item,
 * then rewinds the horizontal scrollbar. OpenScrollAfter delays the opening by
 * GlobalVariables.timeForScrollRefresh and cancels any request still pending, so quick successive
 * choices open only the last one. Awake also loads every sprite under Textures/PatrenThumb into
 * public static lookups keyed by sprite name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ScrollManager : MonoBehaviour
{
    public static Sprite[] spritePaterenThumb;
    public static Dictionary<string, Sprite> dicSpritePaterenThumb;

    public Sprite spriteColor;
    public Sprite spriteModel;

    /// <summary>
    /// The mode is static, so a value set anywhere is seen by every instance; it starts at Hair.
    /// </summary>
    public enum ModeEdit { Hair, HairColor};
    public static ModeEdit currentModeEdit = ModeEdit.Hair;

    private Scroll scroll;

    private float scrollRefresh;

    public void Awake()
    {
        scroll = GetComponent<Scroll>();
        spritePaterenThumb = Resources.LoadAll<Sprite>("Textures/PatrenThumb");
        dicSpritePaterenThumb = new Dictionary<string, Sprite>();
        // Dictionary.Add throws on a repeated key, so two sprites with the same name in that
        // folder would stop Awake.
        foreach (Sprite item in spritePaterenThumb)
        {
            dicSpritePaterenThumb.Add(item.name, item);
        }
    }

    public void OpenScrollAfter(string name)
    {
        scrollRefresh = GlobalVariables.timeForScrollRefresh;
        // Stopping by name reaches only coroutines started by name, which is why both calls use
        // the string form. A second call within the delay restarts the wait with the newer name.
        StopCoroutine("OpenScrollAfterCorutine");
        StartCoroutine("OpenScrollAfterCorutine", name);
    }
    IEnumerator OpenScrollAfterCorutine(string name)
    {
        yield return new WaitForSeconds(scrollRefresh);
        OpenScroll(name);
    }

    public void OpenScrollTypeGeneral()
    {
        OpenScrollAfter(GlobalVariables.typeGeneral);
    }

    public void OpenScroll(string name)
    {
        // Several entries share one shop category: Tail_Front and Bun_Front both read Front, and
        // the three Hair_*_RGB entries read Hair_RGB. They differ only in the row component that
        // shows the items.
        switch (name)
        {
            case "Loose":
                List<object> listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemLoose", listItems);
                break;
            case "Bang":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemLooseBang", listItems);
                break;
            case "Tail":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemPonyTail", listItems);
                break;
            case "Tail_Front":
                listItems = Parser.GetCategoryShop("Front");
                scroll.AddList("ScrolItemPonyTailFront", listItems);
                break;
            case "Short":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemShort", listItems);
                break;
            case "Bun":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemPonyBun", listItems);
                break;
            case "Bun_Front":
                listItems = Parser.GetCategoryShop("Front");
                scroll.AddList("ScrolItemPonyBunFront", listItems);
                break;
            case "Hair_Main_RGB":
                listItems = Parser.GetCategoryShop("Hair_RGB");
                scroll.AddList("ScrolItemHairMainColor", listItems);
                break;
            case "Hair_Red_RGB":
                listItems = Parser.GetCategoryShop("Hair_RGB");
                scroll.AddList("ScrolItemHairRedColor", listItems);
                break;
            case "Hair_Blue_RGB":
                listItems = Parser.GetCategoryShop("Hair_RGB");
                scroll.AddList("ScrolItemHairBlueColor", listItems);
                break;
            case "Hat":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemHat", listItems);
                break;
            case "Glasses":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemGlasses", listItems);
                break;
            case "Headwrap":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemHeadwrap", listItems);
                break;
            case "Hat_RGB":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemHatColor", listItems);
                break;
            case "Hat_RGB_Second":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemHatColorSecond", listItems);
                break;
            case "Glasses_RGB":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemGlassesColor", listItems);
                break;
            case "Glasses_RGB_Second":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemGlassesColorSecond", listItems);
                break;
            case "Headwrap_RGB":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemHeadwrapColor", listItems);
                break;
            case "Headwrap_RGB_Second":
                listItems = Parser.GetCategoryShop(name);
                scroll.AddList("ScrolItemHeadwrapColorSecond", listItems);
                break;
        // An unknown name adds nothing, yet the scrollbar reset and the ad coroutine below still
        // run.
        default:
            Debug.LogError("Pozvana je kategorija sa razlicitim imenom: - " + name);
            break;
        }

        // Assumes the parent ScrollRect has a horizontal scrollbar; a value of 0 puts the list
        // back at its start.
        transform.parent.GetComponent<ScrollRect>().horizontalScrollbar.value = 0;
        StartCoroutine("AddNativeAds");
    }

    public System.Collections.IList createList(Type myType)
    {
        // For example, typeof(string) gives a new empty List<string>, returned through the
        // non-generic IList.
        Type genericListType = typeof(List<>).MakeGenericType(myType);
        return (System.Collections.IList)Activator.CreateInstance(genericListType);
    }

    IEnumerator AddNativeAds()
    {
        // Waits one frame and ends.
        yield return null;
    }

}
