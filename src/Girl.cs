/*
 * Drives the customizable character at runtime, keeping every choice in girlData and pushing it to
 * HairManager, FaceGeometry and the shader components. It covers face skin textures and
 * slider-driven face geometry, hair models and modes, hair colors, and the hat, glasses and
 * headwrap accessories. The main hair setters work the same way: disable the model named by the
 * current activeMode, update girlData, show the new model, record the new mode, then reset the
 * accessories to the default data. Hat and headwrap exclude each other, because choosing one
 * resets the other to its default item. SetGirlData loads a whole saved or default GirlData in the
 * order skin, hair, accessories, and Start calls it through SetDefultGirl after picking the
 * default face.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Girl : MonoBehaviour
{
    public Aplikacija aplikacija;
    public GirlData girlData;
    public HelpScript helpScript;
    public HairManager hairManager;
    public FaceGeometry faceGeometry;
    public Material matEye;
    public Material matEyelashe;
    public FaceShader faceShader;
    public HairShader hairShader;
    /// <summary>
    /// Root of the displayed model, found by name in Awake; every rotation method turns this
    /// object.
    /// </summary>
    GameObject girlFinal;
    public List<GameObject> listDresses;
    /// <summary>
    /// Indexed in step with listDresses: SetDress activates the same position in both lists.
    /// </summary>
    public List<GameObject> listBodies;

    /// <summary>
    /// The string "null" marks that no skin slider has been picked, and SetFaceSkinSliderCurrent
    /// does nothing while it holds.
    /// </summary>
    public string curretnSkinSliderName = "null";

    void Awake()
    {
        // Awake fills girlFinal and a fresh girlData before Start runs, so Start and every setter
        // can rely on both.
        girlFinal = GameObject.Find("GirlFinal");
        girlData = new GirlData();
        // Hides every descendant of the hat, glasses and headwrap holders except objects tagged
        // hair_holder; children of a hair_holder are still visited and hidden unless they carry
        // the tag too.
        helpScript.SetActiveAllObject(girlFinal.transform.Find("Hats").gameObject, false, "hair_holder");
        helpScript.SetActiveAllObject(girlFinal.transform.Find("Glasses").gameObject, false, "hair_holder");
        GameObject headwraps = girlFinal.transform.Find("Girl_MASTER/JOINTS/Hips/Spine/Chest/Clavical/Neck/Head/Headwraps").gameObject;
        helpScript.SetActiveAllObject(headwraps, false, "hair_holder");

        // Replaces any inspector value with the HairShader on this same GameObject, which is null
        // if none is attached.
        hairShader = GetComponent<HairShader>();
    }

    void Start()
    {
        // The European face is applied first; SetDefultGirl then loads the full default data, and
        // its skin replaces this one through SetFaceSkinData.
        SetFaceType("FaceEuropeTexture");
        SetDefultGirl();
    }

    public void RotationNormal()
    {
        // Both fixed angles, 195 here and 150 below, lie inside the 80 to 300 window that
        // RotationDrag keeps.
        RotationY(195f);


    }
    public void RotationTail()
    {
        RotationY(150);

    }
    private void RotationY(float rotacija)
    {
        // Only the y angle comes from the argument; x and z are copied from this component's own
        // transform, not from girlFinal's.
        girlFinal.transform.eulerAngles =
            new Vector3(transform.eulerAngles.x, rotacija, transform.eulerAngles.z);
    }

    public void RotationDrag(float drag)
    {
        float temp = girlFinal.transform.eulerAngles.y;
        float modelWidth = Screen.width;
        // The drag is scaled by screen width with a divisor of width/500: on a 1000-pixel screen a
        // 100-pixel drag lowers the angle by 50 degrees, and a wider screen needs a longer drag
        // for the same turn.
        temp -= drag / (modelWidth / 500f);

        // eulerAngles.y is read back in the 0 to 360 range, and a step that would leave the open
        // range 80 to 300 is dropped whole; at 85, a further drop of 10 gives 75, so the angle
        // stays at 85 instead of wrapping.
        if (temp > 80f && temp < 300f)
        {
            girlFinal.transform.eulerAngles =
                new Vector3(transform.eulerAngles.x, temp, transform.eulerAngles.z);
        }
        else
        {
        }

    }

    /// <summary>
    /// Applies a saved skin: its texName picks both the face texture and the body, its parameters
    /// are copied into girlData.skinData, and FaceGeometry then redraws every skin parameter.
    /// </summary>
    public void SetFaceSkinData(SkinData skin)
    {
        girlData.faceType = skin.texName;

        Texture2D faceTex = GlobalVariables.GetTexture2D(girlData.faceType);
        faceShader.SetFaceTexture(faceTex);
        faceShader.SetBody(skin.texName);

        girlData.skinData.SetSkinData(skin);


        faceGeometry.SetAllSkinParam(girlData.skinData);
        // The coroutine is started by its name string, so renaming ClearMemory breaks this call
        // without a compile error.
        StartCoroutine("ClearMemory");
    }

    public void SetFaceType(string texName)
    {
        girlData.faceType = texName;

        Texture2D faceTex = GlobalVariables.GetTexture2D(girlData.faceType);
        faceShader.SetFaceTexture(faceTex);
        faceShader.SetBody(texName);

        // Skin shop entries are taken by position, index 0, 1 and 2 for the three face textures,
        // so the Skin category must keep that order and hold at least three entries; any other
        // name logs an error and leaves skin null.
        List<object> listSkin = Parser.GetCategoryShop("Skin");
        SkinData skin = null;
        switch (texName)
        {
            case "FaceEuropeTexture": skin = (SkinData)listSkin[0];
                break;
            case "FaceAfricanTexture": skin = (SkinData)listSkin[1];
                break;
            case "FaceAsianTexture": skin = (SkinData)listSkin[2];
                break;
            default:
                Debug.LogError("Takvo stogod ne postoji!!!");
                break;
        }
        girlData.skinData.SetSkinData(skin);


        faceGeometry.SetAllSkinParam(girlData.skinData);

        StartCoroutine("ClearMemory");
    }

    /// <summary>
    /// Yields one frame, then has Unity unload assets that nothing references any more, such as a
    /// face texture that was just replaced.
    /// </summary>
    IEnumerator ClearMemory()
    {
        yield return null;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Clears the other skin buttons through Aplikacija, then marks this one by enabling the Image
    /// on its first child and disabling its Button, so it takes no clicks while selected; the
    /// button must have a first child with an Image.
    /// </summary>
    public void SetSelect(Button b)
    {
        aplikacija.ResetSkinButtons();
        b.transform.GetChild(0).GetComponent<Image>().enabled = true;
        b.GetComponent<Button>().enabled = false;
    }

    public void SetFaceSkinSlider(Button b)
    {
        SetSelect(b);
        // The button's GameObject name is used as the skin parameter key for GetParam and
        // SetParamGetIndex.
        curretnSkinSliderName = b.gameObject.name;
        SetFaceSkinSliderCurrent();
    }

    public void SetFaceSkinSliderCurrent()
    {
        if (curretnSkinSliderName != "null")
        {
            // Any exception from the lookup or the slider update is caught and logged, so an
            // unknown name leaves the slider as it was.
            try
            {
                float val = girlData.skinData.GetParam(curretnSkinSliderName);
                aplikacija.SetSlider(curretnSkinSliderName, val);
            }
            catch
            {
                Debug.LogError("Problem kod iscitavanja kategorije " + curretnSkinSliderName);
            }
        }
    }



    public void ChangeFaceSkinSlider()
    {
        float val = aplikacija.skinSlider.value;
        // MouthSmall runs inverted, storing maxValue minus the slider value: with maxValue 1, a
        // slider at 0.3 stores 0.7.
        if (curretnSkinSliderName == "MouthSmall")
        {
            val = aplikacija.skinSlider.maxValue - val;
        }
        // Only the one changed parameter comes back and goes to FaceGeometry, unlike
        // SetAllSkinParam, which is used when a whole skin is applied.
        SkinItem temp = girlData.skinData.SetParamGetIndex(curretnSkinSliderName, val);
        faceGeometry.SetSkinParam(temp);
    }

    //Hair MODEl metode
    public void SetHairModel(HairItem model)
    {
        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }
    public void SetHairColor(ColorID colID)
    {
        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");

    }
    /// <summary>
    /// DisablePreviousModel must run while activeMode still names the old style, and activeMode
    /// changes only after the new model is shown. SetHatMenuDefault at the end resets hat, glasses
    /// and headwrap to the default data whenever the hair style changes.
    /// </summary>
    public void SetHairLoose(HairModelItem tempHairItem)
    {
        // The tip buttons and hat buttons are refreshed from the new item before the model is
        // swapped.
        Aplikacija.Instance.SetTipButtonAll(tempHairItem.tip);
        Aplikacija.Instance.EnableHatBittonsAll(tempHairItem);

        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.looseItem.baseHair.SetItem(tempHairItem);
        girlData.hairItem.looseItem.RefreshMode();
        hairManager.SetLooseBase(girlData.hairItem.looseItem);
        girlData.hairItem.activeMode = "Loose";
        SetHatMenuDefault();
    }
    /// <summary>
    /// The Current methods re-apply the stored item of a style, which also hides the active style
    /// and resets the accessories to default.
    /// </summary>
    public void SetHairLooseCurrent()
    {
        SetHairLoose(girlData.hairItem.looseItem.baseHair);
    }
    public void SetHairPonyTailCurrent()
    {
        SetHairPonyTail(girlData.hairItem.ponyItem.tail);
    }
    public void SetHairPonyBunCurrent()
    {
        SetHairPonyBun(girlData.hairItem.ponyItem.bun);
    }
    public void SetHairShortCurrent()
    {
        SetHairShort(girlData.hairItem.shortItem.baseHair);
    }
    /// <summary>
    /// Bang and the Front setters swap only the extra piece: they skip the tip and hat buttons and
    /// RefreshMode, then show the whole loose or pony model again with the new piece.
    /// </summary>
    public void SetHairLooseBang(HairModelItem tempHairItem)
    {
        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.looseItem.bang.SetItem(tempHairItem);
        hairManager.SetLooseBase(girlData.hairItem.looseItem);
        // Bang is its own mode name, but every switch on activeMode handles it together with
        // Loose.
        girlData.hairItem.activeMode = "Bang";
        SetHatMenuDefault();
    }
    public void SetHairShort(HairModelItem tempHairItem)
    {
        Aplikacija.Instance.SetTipButtonAll(tempHairItem.tip);
        Aplikacija.Instance.EnableHatBittonsAll(tempHairItem);

        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.shortItem.SetBaseHair(tempHairItem);
        girlData.hairItem.shortItem.RefreshMode();
        hairManager.SetShortBase(girlData.hairItem.shortItem);
        girlData.hairItem.activeMode = "Short";
        SetHatMenuDefault();
    }

    //////////////////////////////////////////////////////////////////////////////

    public void SetHairPonyTail(HairModelItem tempHairItem)
    {
        Aplikacija.Instance.SetTipButtonAll(tempHairItem.tip);
        Aplikacija.Instance.EnableHatBittonsAll(tempHairItem);

        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.ponyItem.SetTail(tempHairItem);
        girlData.hairItem.ponyItem.RefreshModeTail();
        hairManager.SetPonyTail(girlData.hairItem.ponyItem);
        girlData.hairItem.activeMode = "Tail";
        SetHatMenuDefault();
    }
    public void SetHairPonyTailFront(HairModelItem tempHairItem)
    {
        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.ponyItem.front.SetItem(tempHairItem);
        hairManager.SetPonyTail(girlData.hairItem.ponyItem);
        // Tail_Front and Bun_Front both write the same ponyItem.front field.
        girlData.hairItem.activeMode = "Tail_Front";
        SetHatMenuDefault();
    }

    public void SetHairPonyBun(HairModelItem tempHairItem)
    {
        Aplikacija.Instance.SetTipButtonAll(tempHairItem.tip);
        Aplikacija.Instance.EnableHatBittonsAll(tempHairItem);

        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.ponyItem.SetBun(tempHairItem);
        girlData.hairItem.ponyItem.RefreshModeBun();
        hairManager.SetPonyBun(girlData.hairItem.ponyItem);
        girlData.hairItem.activeMode = "Bun";
        SetHatMenuDefault();
    }
    public void SetHairPonyBunFront(HairModelItem tempHairItem)
    {
        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.ponyItem.front.SetItem(tempHairItem);
        hairManager.SetPonyBun(girlData.hairItem.ponyItem);
        girlData.hairItem.activeMode = "Bun_Front";
        SetHatMenuDefault();
    }



    //Hair BROJ LOOSE METODA
    private void SetLooseMode(string mode)
    {
        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.looseItem.SetMode(mode);
        hairManager.SetLooseBase(girlData.hairItem.looseItem);
    }
    //Hair BROJ SHORT METODA
    private void SetShortMode(string mode)
    {
        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.shortItem.SetMode(mode);
        hairManager.SetShortBase(girlData.hairItem.shortItem);
    }
    //Hair BROJ PONY TAIL METODA
    private void SetTailMode(string mode)
    {
        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.ponyItem.SetModeTail(mode);
        hairManager.SetPonyTail(girlData.hairItem.ponyItem);
    }
    //Hair BROJ BUN METODA
    private void SetBunMode(string mode)
    {
        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        girlData.hairItem.ponyItem.SetModeBun(mode);
        hairManager.SetPonyBun(girlData.hairItem.ponyItem);
    }
    //Hair BROJ GLAVNA METODA
    public void SetModeHair(Button btn)
    {
        // The pressed button's name is passed on as the mode string.
        string mode = btn.name;
        // Dispatch follows the active style; with any other activeMode nothing changes except the
        // accessory refresh below.
        switch (girlData.hairItem.activeMode)
        {
            case "Loose":
            case "Bang":
                SetLooseMode(mode);
                break;
            case "Tail":
            case "Tail_Front":
                SetTailMode(mode);
                break;
            case "Bun":
            case "Bun_Front":
                SetBunMode(mode);
                break;
            case "Short":
                SetShortMode(mode);
                break;
        }
        // Unlike the style setters, this re-applies the current accessories from girlData rather
        // than the defaults.
        SetHatMenuCurretnt();
    }

    //Hair VERTEX color 
    public void SetVertexMode(string verMode)
    {
        // Vertex color is stored only for Loose, Bang and Short; in the pony modes nothing is
        // stored or redrawn, yet the buttons below still show verMode.
        switch (girlData.hairItem.activeMode)
        {
            case "Loose":
            case "Bang":
                hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
                girlData.hairItem.looseItem.vertexColor = verMode;
                hairManager.SetLooseBase(girlData.hairItem.looseItem);
                break;
            case "Short":
                hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
                girlData.hairItem.shortItem.vertexColor = verMode;
                hairManager.SetShortBase(girlData.hairItem.shortItem);
                break;
        }
        Aplikacija.Instance.SetVertexButtonAll(verMode);
        SetHatMenuCurretnt();
    }


    //////////////////////////////////////////////////////
    //Hair Main color
    public void SetHairMainColor(ColorID colID)
    {
        // A null color is ignored here and in every other color setter below.
        if (colID != null)
        {
            girlData.hairItem.colorHairMain = colID;
            hairShader.SetHairMainColor(colID.color);
            faceShader.SetUnderHairColor(colID.color);
            // numVertexColor decides how many colors are independent: with 1, the main color also
            // becomes blue and red; with 2, it also becomes blue; with 3 or more, only the main
            // color changes.
            if (girlData.hairItem.numVertexColor < 3)
            {
                SetHairBlueColor(colID);
                if (girlData.hairItem.numVertexColor == 1)
                    SetHairRedColor(colID);
            }
        }
    }
    //Red color
    public void SetHairRedColor(ColorID colID)
    {
        if (colID != null)
        {
            girlData.hairItem.colorHairRed = colID;
            hairShader.SetHairRedColor(colID.color);
        }
    }
    //Blue color
    public void SetHairBlueColor(ColorID colID)
    {
        if (colID != null)
        {
            girlData.hairItem.colorHairBlue = colID;
            hairShader.SetHairBlueColor(colID.color);
        }
    }

    //////////////////HAT hat METOD
    public void SetHat(HatItem hat)
    {
        // A real hat, meaning any name but "null", first resets the headwrap to the default one,
        // so a hat replaces any headwrap. SetHeadwrap does the reverse. The pair stops after one
        // hop only while the default hat and the default headwrap are both named "null"; otherwise
        // each would call the other without end.
        hairManager.DisablePreviousModel("Hat");
        if (hat.name != "null")
        {
            SetHeadwrap(GlobalVariables.girlDataDefault.headwrapItem);
        }
        // Hat colors are stored separately, through SetHatColor and SetHatSecondColor.
        girlData.hatItem.SetItemNoColor(hat);
        hairManager.SetHat(girlData.hatItem);
    }
    public void SetHatColor(ColorID colID)
    {
        if (colID != null)
        {
            girlData.hatItem.colorHat = colID;
            hairShader.SetHatMainColor(colID.color);
        }
    }
    public void SetHatSecondColor(ColorID colID)
    {
        if (colID != null)
        {
            girlData.hatItem.colorSecond = colID;
            hairShader.SetHatSecondColor(colID.color);
        }
    }
    /////////////////////GLASSES
    public void SetGlasses(GlassesItem glass)
    {
        // Glasses have no exclusion rule, so they can be worn with a hat or a headwrap.
        hairManager.DisablePreviousModel("Glasses");
        girlData.glassesItem.SetItemNoColor(glass);
        hairManager.SetGlasses(girlData.glassesItem);
    }
    public void SetGlassesFrameColor(ColorID colID)
    {
        if (colID != null)
        {
            girlData.glassesItem.colorFrame = colID;
            hairShader.SetGlassesMainColor(colID.color);
        }
    }
    public void SetGlassesGlassColor(ColorID colID)
    {
        if (colID != null)
        {
            girlData.glassesItem.colorGlasses = colID;
            hairShader.SetGlassesSecondColor(colID.color);
        }
    }
    ///////////////////////HEADWRAP
    public void SetHeadwrap(HeadwrapItem headwrap)
    {
        if (headwrap.name != "null")
        {
            SetHat(GlobalVariables.girlDataDefault.hatItem);
        }
        hairManager.DisablePreviousModel("Headwrap");
        girlData.headwrapItem.SetItemNoColor(headwrap);
        hairManager.SetHeadwrap(girlData.headwrapItem);
       
        // The second-color button for headwraps is refreshed after every headwrap change,
        // including a reset to the default.
        Aplikacija.Instance.SetHeadwrapsColorSecondButton();
    }

    public void SetHeadwrapMainColor(ColorID colID)
    {
        if (colID != null)
        {
            girlData.headwrapItem.colorHeadwrap = colID;
            hairShader.SetHeadwrapMainColor(colID.color);
        }
    }
    public void SetHeadwrapSecondColor(ColorID colID)
    {
        if (colID != null)
        {
            girlData.headwrapItem.colorHeadwrapSecond = colID;
            hairShader.SetHeadwrapSecondColor(colID.color);
        }
    }

    //Brow METODE
    public void SetBrowModel(BrowItem model)
    {

        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }
    public void SetBrowColor(ColorID colID)
    {

        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }

    public void SetEyeColor(ColorID colID)
    {

        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }
    /// <summary>
    /// This private overload is chosen when a Color rather than a ColorID is passed, and it writes
    /// _EyeColor on matEye.
    /// </summary>
    private void SetEyeColor(Color col)
    {
        matEye.SetColor("_EyeColor", col);
    }

    //Eyelashe METODE
    public void SetEyelasheModel(EyelasheItem model)
    {

        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }
    public void SetEyelasheColorBase(ColorID colID)
    {

        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }
    public void SetEyelasheColorEdge(ColorID colID)
    {

        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }

    //////////////////
    // Optimizati funkcije koje postavljaju lika iz fajla ili resetuju na pocetak
    public void SetGirlData(GirlData gData)
    {
        Debug.LogWarning("@@@@@@ TODO: TREBA DA SE UBACI ZA ASESOARE @@@@@@");

        Aplikacija.Instance.SetVertexColNum(gData.hairItem.numVertexColor);

        SetFaceSkinData(gData.skinData);
        SetHairMenu(gData);
        SetHatMenu(gData);
    }

    public void SetDefaultHairFaceMenu()
    {
        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }

    public void SetHairFaceMenu(GirlData gData)
    {
        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }
    
    public void SetDefaultListPiercing()
    {
        Debug.LogWarning("@@@@@@ NEMCHA @@@@@@");
    }

    /// <summary>
    /// GlobalVariables.girlDataDefault must be assigned before this runs, since Start calls it.
    /// </summary>
    public void SetDefultGirl()
    {
        SetGirlData(GlobalVariables.girlDataDefault); 
    }

    public void SetHairMenu(GirlData gData)
    {
        // Hides the current style and every accessory while girlData still holds the old
        // activeMode, which the copy below would otherwise lose.
        hairManager.DisablePreviousModel(girlData.hairItem.activeMode);
        hairManager.DisablePreviousModel("Hat");
        hairManager.DisablePreviousModel("Headwrap");
        hairManager.DisablePreviousModel("Glasses");

        girlData.SetGirlData(gData);

        string mode = gData.hairItem.activeMode;
        switch (mode)
        {
            case "Loose":
            case "Bang":
                // Vertex color and the bang or front piece are copied first, because the hair
                // setter below redraws the whole model from girlData.
                girlData.hairItem.looseItem.vertexColor = gData.hairItem.looseItem.vertexColor;
                girlData.hairItem.looseItem.bang.SetItem(gData.hairItem.looseItem.bang);
                SetHairLoose(gData.hairItem.looseItem.baseHair);
                // typeGeneral records the base style, with Bang folded into Loose and the Front
                // modes into Tail or Bun.
                GlobalVariables.typeGeneral = "Loose";
                Aplikacija.Instance.SetVertexButtonAll(girlData.hairItem.looseItem.vertexColor);
                break;
            case "Tail":
            case "Tail_Front":
                girlData.hairItem.ponyItem.vertexColor = gData.hairItem.ponyItem.vertexColor;
                girlData.hairItem.ponyItem.front.SetItem(gData.hairItem.ponyItem.front);
                SetHairPonyTail(gData.hairItem.ponyItem.tail);
                GlobalVariables.typeGeneral = "Tail";
                Aplikacija.Instance.DisableVertexButtonAll();
                break;
            case "Bun":
            case "Bun_Front":
                girlData.hairItem.ponyItem.vertexColor = gData.hairItem.ponyItem.vertexColor;
                girlData.hairItem.ponyItem.front.SetItem(gData.hairItem.ponyItem.front);
                SetHairPonyBun(gData.hairItem.ponyItem.bun);
                GlobalVariables.typeGeneral = "Bun";
                Aplikacija.Instance.DisableVertexButtonAll();
                break;
            case "Short":
                girlData.hairItem.shortItem.vertexColor = gData.hairItem.shortItem.vertexColor;
                SetHairShort(gData.hairItem.shortItem.baseHair);
                GlobalVariables.typeGeneral = "Short";
                Aplikacija.Instance.SetVertexButtonAll(girlData.hairItem.shortItem.vertexColor);
                break;
        }

        // The setters store only Loose, Tail, Bun or Short, so the saved mode is written back; a
        // saved Bang would otherwise come out as Loose.
        girlData.hairItem.activeMode = mode;
        girlData.hairItem.numVertexColor = gData.hairItem.numVertexColor;
        // Red and blue go first and main goes last, because the main setter may overwrite them:
        // with numVertexColor 1, the saved red and blue are replaced by the main color.
        SetHairRedColor(gData.hairItem.colorHairRed);
        SetHairBlueColor(gData.hairItem.colorHairBlue);
        SetHairMainColor(gData.hairItem.colorHairMain);
    }
    /// <summary>
    /// Enables the hat buttons for the base item of gData's style, read from girlData, where
    /// SetHairMenu has already copied it.
    /// </summary>
    public void SetHatMenu(GirlData gData)
    {
        switch (gData.hairItem.activeMode)
        {
            case "Loose":
            case "Bang":
                Aplikacija.Instance.EnableHatBittonsAll(girlData.hairItem.looseItem.baseHair);
                break;
            case "Tail":
            case "Tail_Front":
                Aplikacija.Instance.EnableHatBittonsAll(girlData.hairItem.ponyItem.tail);
                break;
            case "Bun":
                Aplikacija.Instance.EnableHatBittonsAll(girlData.hairItem.ponyItem.bun);
                break;
            case "Short":
                Aplikacija.Instance.EnableHatBittonsAll(girlData.hairItem.shortItem.baseHair);
                break;
        }
        SetHatData(gData);
    }
    /// <summary>
    /// Items are applied in the order hat, glasses, headwrap. A real hat resets the headwrap, and a
    /// real headwrap then resets the hat, so if gData holds both, only the headwrap stays.
    /// </summary>
    private void SetHatData(GirlData gData)
    {
        SetHat(gData.hatItem);
        SetHatColor(gData.hatItem.colorHat);
        SetHatSecondColor(gData.hatItem.colorSecond);

        SetGlasses(gData.glassesItem);
        SetGlassesFrameColor(gData.glassesItem.colorFrame);
        SetGlassesGlassColor(gData.glassesItem.colorGlasses);

        SetHeadwrap(gData.headwrapItem);
        SetHeadwrapMainColor(gData.headwrapItem.colorHeadwrap);
        SetHeadwrapSecondColor(gData.headwrapItem.colorHeadwrapSecond);
    }
    public void SetHatMenuCurretnt()
    {
        // Passes girlData itself, so each setter copies its item onto itself and shows it again.
        SetHatData(this.girlData);
    }
    public void SetHatMenuDefault()
    {
        SetHatData(GlobalVariables.girlDataDefault);
    }

    /// <summary>
    /// tip is 1-based: tip 2 shows listDresses[1] and listBodies[1] after hiding every entry of
    /// both lists. A tip below 1, or beyond either list's count, throws ArgumentOutOfRangeException
    /// after the entries have already been hidden.
    /// </summary>
    public void SetDress(int tip)
    {
        foreach (var item in listDresses)
        {
            item.SetActive(false);
        }
        listDresses[tip - 1].SetActive(true);

        foreach (var item in listBodies)
        {
            item.SetActive(false);
        }
        listBodies[tip - 1].SetActive(true);
    }

}
