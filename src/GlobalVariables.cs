/*
 * Holds static state shared by all scripts: the default girl data, the scroll item marked for
 * deletion, GUI and unlock flags, the current base hair style name and the skin parameter index
 * tables. It also provides helpers that load textures and thumbnail sprites from Resources. Only
 * the plain literals are initialized here, so girlDataDefault stays null until other code assigns
 * it.
 */
using UnityEngine;

public static class GlobalVariables
{

    public static ScrollItemLoad scrollLoadForDelete;
    /// <summary>
    /// Girl reads this for its startup look and for resetting accessories, so it must be assigned
    /// before Girl.Start.
    /// </summary>
    public static GirlData girlDataDefault;

    ///////// METODE ///////////

    //Prostor za lokalni direktorijum
    public static string GetDataPath()
    {
        return Application.persistentDataPath;
    }
    //Ucitava thumb iz resursa
    public static Sprite GetSpriteThumb(string nameThumb)
    {
        // The string "null" means no thumbnail and returns Aplikacija's nullThumb without loading
        // anything.
        if (nameThumb != "null")
        {
            Texture2D thumb = (Texture2D)Resources.Load("Textures/Thumb/" + nameThumb);

            Sprite sprite = new Sprite();
            if (thumb)
            {
                // The rect uses the texture width for both sides, so the sprite is a square taken
                // from the bottom-left corner, with its pivot at that corner.
                sprite = Sprite.Create(thumb, new Rect(0f, 0f, thumb.width, thumb.width), Vector2.zero);
            }
            else
            {
                // A missing thumbnail is logged, and an empty Sprite is returned rather than null.
                Debug.LogError("Ne postoji Thumb sa imenom: " + nameThumb);
            }
            return sprite;
        }
        else return Aplikacija.Instance.nullThumb;
    }
    //Vraca teksturu
    public static Texture2D GetTexture2D(string texName)
    {
        // The path is relative to a Resources folder; a missing texture gives null.
        Texture2D tex = (Texture2D)Resources.Load("Textures/" + texName);
        return tex;
    }

    public static bool disableGUI = false;

    public static float timeForScrollRefresh = 0.5f; //500mili sec

    public static bool isUnlockAll = false;

    public static int semafor = 0;
    public static int semaforLimit = 1;

    /// <summary>
    /// Girl.SetHairMenu writes the base style here: Loose, Tail, Bun or Short.
    /// </summary>
    public static string typeGeneral = "Loose"; 

	public enum Hat_Wrap : int
    {
        Hat = 0,
        Headwrap = 1
    };

    /// <summary>
    /// Holds 22 names; skinParamIndex below also has 22 entries, one per name.
    /// </summary>
    public static string[] skinParamNames = { "ForheadSize", "HeadWidth", "CheeksRoundness", "Brows", 
                                                        "EyesSize", "AsianEyes", "EyeDialation", "EyeSize", 
                                                        "NoseNarrow", "NoseHump", "NoseShape", "NoseWide", 
                                                        "NostrillsSize", "NistrillTilt", "MouthSmall", 
                                                        "MouthSize", "MouthFullnessUpperLip", 
                                                        "MouthFullnessLowerLip", "ChinShape", "ChinHeight", 
                                                        "ChinPortruded", "JawWidth" };

    public static int[] skinParamIndex = { 21, 37, 5, 15, 26, 
                                           17, 0, 1, 2, 22, 
                                           32, 20, 36, 3, 7,
                                           16, 8, 10, 0, 29, 
                                           27, 34 };

    //JEDINO SE OVE SLIDERI MENJAJU KOD PIERCING
    public static int[] skinPiercingParamIndex = { 20, 36, 5, 15, 25, 
                                                        17, 0, 1, 2, 22, 
                                                        31, 19, 35, 3, 7,
                                                        16, 8, 10, 1, 28, 
                                                        26, 32 };
}
