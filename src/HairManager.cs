/*
 * Shows and hides the hair, hat, glasses and headwrap meshes of a character by activating child
 * GameObjects whose names are built from item data. Each Set method composes a name from the
 * item's fields, finds that child under a fixed holder and activates it. DisablePreviousModel
 * rebuilds the same names from the data stored in Aplikacija.girlGlobal.girlData and deactivates
 * them. Hats and headwraps also set a blend shape weight on the current hair mesh through SetMorf.
 * An item whose name is the string "null" counts as empty and shows nothing.
 */
using UnityEngine;

/// <summary>
/// Klasa koja u sebi sadrdi svaki potreban parametar kako bi se ispravno sklopio model kose.
/// </summary>
public class HairManager : MonoBehaviour
{

    /// <summary>
    /// Parent of the headwrap meshes, found once in Start. SetHeadwrap and the "Headwrap" case of
    /// DisablePreviousModel search only here, so both depend on Start having run first.
    /// </summary>
    Transform headwrapHolder;

    void Start()
    {

        // The path is resolved from this object's parent down through the rig's joint hierarchy,
        // so this component must sit beside that rig under the same parent. Transform.Find walks
        // one level for each slash-separated segment.
        headwrapHolder = transform.parent.Find("Girl_MASTER/JOINTS/Hips/Spine/Chest/Clavical/Neck/Head/Headwraps");
        if (headwrapHolder == null)
        {
            Debug.LogError("Nema ga holder za headwraps");
        }
    }

    void Update()
    {

    }


    #region SetModels
    /// <summary>
    /// Postavlja se LooseItem na prikaz u igrici, na osnovu zadatih parametara u klasi LooseItem.
    /// </summary>
    /// <param name="looseItem"></param>
    public void SetLooseBase(LooseItem looseItem)
    {
        // The child name joins base name, vertex color and tip mode with no separator: base Long,
        // color 2 and tip mode T give Long2T. The same formula is repeated in DisablePreviousModel
        // and SetMorf, so all three must change together or the lookups stop matching.
        string tempBase = looseItem.baseHair.name + looseItem.vertexColor + looseItem.tipMode;

        // Loose and short meshes are direct children of this transform. This method only
        // activates; hiding whatever was shown before is done by DisablePreviousModel.
        GameObject model = GetChildByName(tempBase, transform);
        model.SetActive(true);


        SetLooseBangs(looseItem);
    }

    /// <summary>
    /// Postavlja se LooseItem na prikaz u igrici, na osnovu zadatih parametara u klasi LooseItem.
    /// </summary>
    /// <param name="looseItem"></param>
    private void SetLooseBangs(LooseItem looseItem)
    {
        // A bang uses its name alone, with no color or tip suffix, and a bang named "null" means
        // there are no bangs.
        if (looseItem.bang.name != "null")
        {
            string tempBase = looseItem.bang.name;

            GameObject model = GetChildByName(tempBase, transform);
            model.SetActive(true);
        }
    }

    /// <summary>
    /// Postavlja se ShortItem na prikaz u igrici, na osnovu zadatih parametara u klasi ShortItem.
    /// </summary>
    /// <param name="shortItem"></param>
    public void SetShortBase(ShortItem shortItem)
    {
        // Uses the same naming as the loose base, but short hair has no bangs step.
        string tempBase = shortItem.baseHair.name + shortItem.vertexColor + shortItem.tipMode;


        GameObject model = GetChildByName(tempBase, transform);
        model.SetActive(true);
    }

    /// <summary>
    /// Postavlja se PonyItem na prikaz u igrici, na osnovu zadatih parametara u klasi PonyItem.
    /// </summary>
    /// <param name="ponyItem"></param>
    public void SetPonyTail(PonyItem ponyItem)
    {
        // A tail named "null" activates nothing, including the shared base and front parts.
        if (ponyItem.tail.name != "null")
        {
            // The tail mesh is looked up under Ponytail/Back and uses the same name formula as the
            // loose base.
            string tempBase = ponyItem.tail.name + ponyItem.vertexColor + ponyItem.tipMode;

            GameObject model = GetChildByName(tempBase, transform.Find("Ponytail").Find("Back"));
            model.SetActive(true);
            Debug.Log("++++++++++++++++++ " + transform.parent.name + "  -" + model.name + "-");

            //model za osnovu, uvek cist mod a da ne uzimam sve delove posla vec samo jedan, cist mod
            model = GetChildByName("HairBase" + (ponyItem.tipMode.Length == 1 ? "P" : string.Empty) + ponyItem.tipMode, transform.Find("Ponytail").Find("Base"));
            // The base mesh under Ponytail/Base is named HairBase, plus P only when tipMode is one
            // character long, plus tipMode. For example, an empty tipMode gives HairBase, X gives
            // HairBasePX and XY gives HairBaseXY.
            model.SetActive(true);

            // The front is set last and takes the tail's vertex color and tip mode.
            SetPonyFront(ponyItem);
        }
        else
        {
            Debug.LogWarning("SetModel Tail : null");
        }


    }

    /// <summary>
    /// Builds the front name from the front name plus vertex color, then an optional tip suffix. It
    /// is used by both SetPonyTail and SetPonyBun, and the "Tail" and "Bun" cases of
    /// DisablePreviousModel repeat this naming inline.
    /// </summary>
    private void SetPonyFront(PonyItem ponyItem)
    {
        if (ponyItem.front.name != "null")
        {
            string tempFront = ponyItem.front.name + ponyItem.vertexColor;
            // Tip mode is appended only when it is non-empty and listed in front.tip. Otherwise
            // the first tip entry is used, and an empty tip list adds nothing. With tip entries A
            // and B, tip mode B gives suffix B and tip mode C gives A.
            if (ponyItem.front.tip.Contains(ponyItem.tipMode) && ponyItem.tipMode.Length > 0)
            {
                tempFront += ponyItem.tipMode;
            }
            else if (ponyItem.front.tip.Length > 0)
            {
                tempFront += ponyItem.front.tip[0];
            }
            GameObject model = GetChildByName(tempFront, transform.Find("Ponytail").Find("Front"));
            model.SetActive(true);

        }
    }

    /// <summary>
    /// Postavlja se PonyItem - Bun na prikaz u igrici, na osnovu zadatih parametara u klasi PonyItem.
    /// </summary>
    /// <param name="ponyItem"></param>
    public void SetPonyBun(PonyItem ponyItem)
    {
        // A "null" bun shows nothing, as a "null" tail does; only a warning is logged.
        if (ponyItem.bun.name == "null")
        {
            Debug.LogWarning("SetModel Bun : null");
            return;
        }
        // A bun goes under Ponytail/Back like a tail, with the same name formula, and it reuses
        // the same HairBase and front parts.
        string tempBase = ponyItem.bun.name + ponyItem.vertexColor + ponyItem.tipMode;

        GameObject model = GetChildByName(tempBase, transform.Find("Ponytail").Find("Back"));
        model.SetActive(true);

        //model za osnovu, uvek cist mod a da ne uzimam sve delove posla vec samo jedan, cist mod
        model = GetChildByName("HairBase" + (ponyItem.tipMode.Length == 1 ? "P" : string.Empty) + ponyItem.tipMode, transform.Find("Ponytail").Find("Base"));
        model.SetActive(true);

        SetPonyFront(ponyItem);
    }

    /// <summary>
    /// Postavlja se HaTItem na prikaz u igrici, na osnovu zadatih parametara u klasi HaTItem.
    /// </summary>
    public void SetHat(HatItem hat)
    {

        // A real hat is activated from the Hats holder under this object's parent. A "null" hat
        // only clears the hat blend shape.
        if (hat.name != "null")
        {
            GameObject model = GetChildByName(hat.name, transform.parent.Find("Hats"));
            model.SetActive(true);
            // The morph goes to the hair named by girlData's active mode, not to anything passed
            // in here, so the stored hair data must describe the hair on screen.
            SetHatMorf(true);
        }
        else
        {
            SetHatMorf(false);
        }



    }

    /// <summary>
    /// Postavlja se GlassesItem na prikaz u igrici, na osnovu zadatih parametara u klasi GlassesItem.
    /// </summary>
    public void SetGlasses(GlassesItem glasses)
    {

        // Glasses are looked up under the Glasses holder beside this object and have no blend
        // shape. A "null" pair does nothing, leaving any glasses already shown to
        // DisablePreviousModel.
        if (glasses.name != "null")
        {
            GameObject model = GetChildByName(glasses.name, transform.parent.Find("Glasses"));
            model.SetActive(true);
        }



    }

    /// <summary>
    /// Postavlja se HeadwrapItem na prikaz u igrici, na osnovu zadatih parametara u klasi HeadwrapItem.
    /// </summary>
    public void SetHeadwrap(HeadwrapItem headwrap)
    {

        if (headwrap.name != "null")
        {
            // Headwraps are searched only under headwrapHolder from Start, not under the parent
            // like hats and glasses.
            GameObject model = GetChildByName(headwrap.name, headwrapHolder);
            model.SetActive(true);
            SetHeadwrapMorf(true);

            // The headwrap turns about its local X axis by the hair item's angle; its scale is
            // left alone.
            float headwrapAngle = Aplikacija.Instance.girl.girlData.hairItem.GetHeadWrapAngle();
            model.transform.localEulerAngles = new Vector3(headwrapAngle, model.transform.localEulerAngles.y, model.transform.localEulerAngles.z);
        }
        else
        {
            // A "null" headwrap only clears the headwrap blend shape on the hair.
            SetHeadwrapMorf(false);
        }



    }

    #endregion

    /// <summary>
    /// Hides the model of the given category as recorded in Aplikacija.girlGlobal.girlData, using
    /// the same name formulas as the Set methods. Because it reads the stored data, it must run
    /// before that data is overwritten with the new choice, or it will look for the new model's
    /// names instead. An unlisted mode string falls to the default case and does nothing.
    /// </summary>
    public void DisablePreviousModel(string mode)
    {
        switch (mode)
        {

            // Loose and Bang share one case: both hide the loose base and its bang, if it has one.
            case "Loose":
            case "Bang":
                LooseItem looseItem = Aplikacija.girlGlobal.girlData.hairItem.looseItem;

                if (looseItem.baseHair.name != "null")
                {

                    string tempBase = looseItem.baseHair.name + looseItem.vertexColor + looseItem.tipMode;
                    GameObject model = GetChildByName(tempBase, transform);
                    model.SetActive(false);
                    Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");
                    // The bang is only checked when the base is not "null".
                    if (looseItem.bang.name != "null")
                    {
                        tempBase = looseItem.bang.name;
                        model = GetChildByName(tempBase, transform);
                        model.SetActive(false);
                        Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");
                    }
                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Loose : null");
                }

                break;
            case "Short":
                ShortItem shortItem = Aplikacija.girlGlobal.girlData.hairItem.shortItem;

                if (shortItem.baseHair.name != "null")
                {
                    string tempBase = shortItem.baseHair.name + shortItem.vertexColor + shortItem.tipMode;
                    GameObject model = GetChildByName(tempBase, transform);
                    model.SetActive(false);
                    Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");

                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Short : null");
                }


                break;
            // Tail and Tail_Front hide the whole ponytail set: the back tail, the shared HairBase
            // and the front. The front's tip suffix is chosen as in SetPonyFront.
            case "Tail":
            case "Tail_Front":
                PonyItem ponyItemTail = Aplikacija.girlGlobal.girlData.hairItem.ponyItem;

                if (ponyItemTail.tail.name != "null")
                {
                    string tempBase = ponyItemTail.tail.name + ponyItemTail.vertexColor + ponyItemTail.tipMode;
                    GameObject model = GetChildByName(tempBase, transform.Find("Ponytail").Find("Back"));
                    model.SetActive(false);
                    Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");
                    model = GetChildByName("HairBase" + (ponyItemTail.tipMode.Length == 1 ? "P" : string.Empty) + ponyItemTail.tipMode, transform.Find("Ponytail").Find("Base"));
                    model.SetActive(false);
                    Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");

                    if (ponyItemTail.front.name != "null")
                    {
                        tempBase = ponyItemTail.front.name + ponyItemTail.vertexColor;
                        if (ponyItemTail.front.tip.Contains(ponyItemTail.tipMode) && ponyItemTail.tipMode.Length > 0)
                        {
                            tempBase += ponyItemTail.tipMode;
                        }
                        else if (ponyItemTail.front.tip.Length > 0)
                        {
                            tempBase += ponyItemTail.front.tip[0];
                        }
                        model = GetChildByName(tempBase, transform.Find("Ponytail").Find("Front"));
                        model.SetActive(false);
                        Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");
                    }
                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Tail : null");
                }


                break;
            // Bun and Bun_Front hide the bun, the shared HairBase and the front in the same way as
            // the tail case.
            case "Bun":
            case "Bun_Front":
                PonyItem ponyItemBun = Aplikacija.girlGlobal.girlData.hairItem.ponyItem;

                if (ponyItemBun.bun.name != "null")
                {
                    string tempBase = ponyItemBun.bun.name + ponyItemBun.vertexColor + ponyItemBun.tipMode;
                    GameObject model = GetChildByName(tempBase, transform.Find("Ponytail").Find("Back"));
                    model.SetActive(false);
                    Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");
                    model = GetChildByName("HairBase" + (ponyItemBun.tipMode.Length == 1 ? "P" : string.Empty) + ponyItemBun.tipMode, transform.Find("Ponytail").Find("Base"));
                    model.SetActive(false);
                    Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");

                    if (ponyItemBun.front.name != "null")
                    {
                        tempBase = ponyItemBun.front.name + ponyItemBun.vertexColor;
                        if (ponyItemBun.front.tip.Contains(ponyItemBun.tipMode) && ponyItemBun.tipMode.Length > 0)
                        {
                            tempBase += ponyItemBun.tipMode;
                        }
                        else if (ponyItemBun.front.tip.Length > 0)
                        {
                            tempBase += ponyItemBun.front.tip[0];
                        }
                        model = GetChildByName(tempBase, transform.Find("Ponytail").Find("Front"));
                        model.SetActive(false);
                        Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");
                    }
                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Bun : null");
                }



                break;
            case "Hat":
                if (Aplikacija.girlGlobal.girlData.hatItem.name != "null")
                {
                    GameObject model = GetChildByName(Aplikacija.girlGlobal.girlData.hatItem.name, transform.parent.Find("Hats"));
                    model.SetActive(false);
                    Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");
                    // Removing the hat also clears the hat blend shape on the current hair.
                    SetHatMorf(false);

                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Hat : null");
                }




                break;
            case "Glasses":
                if (Aplikacija.girlGlobal.girlData.glassesItem.name != "null")
                {
                    GameObject model = GetChildByName(Aplikacija.girlGlobal.girlData.glassesItem.name, transform.parent.Find("Glasses"));
                    model.SetActive(false);
                    Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");
                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Glasses : null");
                }

                break;
            case "Headwrap":
                if (Aplikacija.girlGlobal.girlData.headwrapItem.name != "null")
                {
                    GameObject model = GetChildByName(Aplikacija.girlGlobal.girlData.headwrapItem.name, headwrapHolder);
                    model.SetActive(false);
                    Debug.Log("---------------------" + transform.parent.name + "    -" + model.name + "-");
                    // Removing the headwrap also clears the headwrap blend shape on the current
                    // hair.
                    SetHeadwrapMorf(false);
                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Headwrap : null");
                }
                break;

            default:
                break;
        }
    }

    #region SetMorf
    /// <summary>
    /// Postavlja ID modela na blendShape bez obzira koji je on postavljen
    /// </summary>
    public void SetHatMorf(bool isSetModel)
    {
        // The hat always uses blend shape index 1 and the headwrap uses index 0, on whichever hair
        // mesh is active.
        SetMorf(isSetModel, 1);
    }

    public void SetHeadwrapMorf(bool isSetModel)
    {
        SetMorf(isSetModel, 0);
    }

    /// <summary>
    /// Sets the blend shape at index to 100 when isSetModel is true and to 0 otherwise, on the hair
    /// meshes of girlData's activeMode. Loose hair gets it on both base and bang, short hair on its
    /// base, and tail or bun only on the HairBase mesh. An unlisted mode, or an item named "null",
    /// changes nothing.
    /// </summary>
    public void SetMorf(bool isSetModel, int index)
    {

        switch (Aplikacija.girlGlobal.girlData.hairItem.activeMode)
        {

            case "Loose":
            case "Bang":
                LooseItem looseItem = Aplikacija.girlGlobal.girlData.hairItem.looseItem;

                if (looseItem.baseHair.name != "null")
                {

                    string tempBase = looseItem.baseHair.name + looseItem.vertexColor + looseItem.tipMode;
                    GameObject model = GetChildByName(tempBase, transform);
                    // 100 is full weight in Unity's usual 0 to 100 blend shape range.
                    model.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(index, isSetModel ? 100 : 0);
                    if (looseItem.bang.name != "null")
                    {
                        tempBase = looseItem.bang.name;
                        model = GetChildByName(tempBase, transform);
                        model.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(index, isSetModel ? 100 : 0);
                    }
                }
                else
                {
                    Debug.LogWarning("SetHairMorf Loose : null");
                }

                break;
            case "Short":
                ShortItem shortItem = Aplikacija.girlGlobal.girlData.hairItem.shortItem;

                if (shortItem.baseHair.name != "null")
                {
                    string tempBase = shortItem.baseHair.name + shortItem.vertexColor + shortItem.tipMode;
                    GameObject model = GetChildByName(tempBase, transform);
                    model.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(index, isSetModel ? 100 : 0);
                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Short : null");
                }


                break;
            case "Tail":
            case "Tail_Front":
                PonyItem ponyItemTail = Aplikacija.girlGlobal.girlData.hairItem.ponyItem;

                if (ponyItemTail.tail.name != "null")
                {
                    string tempBase1 = ponyItemTail.tail.name + ponyItemTail.vertexColor + ponyItemTail.tipMode;
                    GameObject model1 = GetChildByName(tempBase1, transform.Find("Ponytail").Find("Back"));
                    // Only the shared HairBase mesh under Ponytail/Base receives the weight. Its
                    // name follows the same P rule as in SetPonyTail.
                    string tempBase = "HairBase" + (ponyItemTail.tipMode.Length == 1 ? "P" : string.Empty) + ponyItemTail.tipMode;
                    GameObject model = GetChildByName(tempBase, transform.Find("Ponytail").Find("Base"));
                    model.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(index, isSetModel ? 100 : 0);
                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Tail : null");
                }


                break;
            case "Bun":
            case "Bun_Front":
                PonyItem ponyItemBun = Aplikacija.girlGlobal.girlData.hairItem.ponyItem;

                if (ponyItemBun.bun.name != "null")
                {
                    string tempBase1 = ponyItemBun.bun.name + ponyItemBun.vertexColor + ponyItemBun.tipMode;
                    GameObject model1 = GetChildByName(tempBase1, transform.Find("Ponytail").Find("Back"));
                    string tempBase = "HairBase" + (ponyItemBun.tipMode.Length == 1 ? "P" : string.Empty) + ponyItemBun.tipMode;
                    GameObject model = GetChildByName(tempBase, transform.Find("Ponytail").Find("Base"));
                    model.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(index, isSetModel ? 100 : 0);
                }
                else
                {
                    Debug.LogWarning("DisablePreviousModel Bun : null");
                }


                break;

            default:
                break;
        }


    }

    #endregion

    /// <summary>
    /// Trazenje dece u roditelju cij je transform holder prosledjen kao parametar
    /// </summary>
    /// <param name="childName">Naziv deteta koje treba aktivirati</param>
    /// <param name="holder">Roditelj cija deca se pretrazuju</param>
    /// <returns>Pronadjeno dete roditelja, ako ga nema vraca null</returns>
    private GameObject GetChildByName(string childName, Transform holder)
    {
        // Transform.Find matches a direct child by name, or a slash-separated path, so a mesh
        // nested deeper under the holder is not found by a plain name.
        Transform tr = holder.Find(childName);
        // Unity's Transform converts to false when it is null or has been destroyed. In that case
        // the missing name is logged and null is returned.
        if (tr)
        {
            return tr.gameObject;
        }
        else
        {
            Debug.LogError("Ne postoji dete sa imenom: " + childName);
            return null;
        }
    }
}
