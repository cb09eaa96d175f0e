/*
 * Recolors the hair, hat, glasses and headwrap materials held in its fields. After each material
 * change it passes the same color to Aplikacija.Instance through the matching tag setter.
 */
using UnityEngine;

public class HairShader : MonoBehaviour
{

    /// <summary>
    /// The single hair material carries three colors, _Color, _ColorRed and _ColorBlue, and each
    /// one is set by its own method below.
    /// </summary>
    public Material matHair;//tri boje
    /// <summary>
    /// Every material in a hat list gets the same color. With an empty list, only the tag is
    /// updated.
    /// </summary>
    public System.Collections.Generic.List<Material> matHats;
    public System.Collections.Generic.List<Material> matHatsSec;

    public Material matGlasses;
    public Material matGlassesSec;

    public Material matHaedwrap;
    public Material matHaedwrapSecond;

    void Start()
    {

    }



    public void SetHairMainColor(Color col)
    {
        matHair.SetColor("_Color", col);

        Aplikacija.Instance.SetHairColorTagMain(col);
    }


    public void SetHairRedColor(Color col)
    {

        matHair.SetColor("_ColorRed", col);

        Aplikacija.Instance.SetHairColorTagRed(col);
    }


    public void SetHairBlueColor(Color col)
    {

        matHair.SetColor("_ColorBlue", col);

        Aplikacija.Instance.SetHairColorTagBlue(col);
    }

    public void SetHatMainColor(Color col)
    {

        foreach (Material mat in matHats)
        {
            // Material.color writes the _Color property, and the change shows on every renderer
            // that uses this material.
            mat.color = col;
        }
        Aplikacija.Instance.SetHatColorTagMain(col);
    }

    public void SetHatSecondColor(Color col)
    {

        foreach (Material mat in matHatsSec)
        {
            mat.color = col;
        }
        Aplikacija.Instance.SetHatColorTagSecond(col);
    }

    public void SetGlassesMainColor(Color col)
    {

        matGlasses.color = col;

        Aplikacija.Instance.SetGlassesColorTagMain(col);
    }

    public void SetGlassesSecondColor(Color col)
    {

        matGlassesSec.color = col;

        Aplikacija.Instance.SetGlassesColorTagSecond(col);

    }
    public void SetHeadwrapMainColor(Color col)
    {
        matHaedwrap.color = col;
        Aplikacija.Instance.SetHeadwrapColorTagMain(col);
    }

    public void SetHeadwrapSecondColor(Color col)
    {
        matHaedwrapSecond.color = col;
        Aplikacija.Instance.SetHeadwrapColorTagSecond(col);
    }
}
