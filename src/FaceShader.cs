/*
 * Drives the face, eyelash, body and hair materials of a character. Awake caches the face and
 * eyelash materials through each renderer's materials array, which yields per-renderer instances.
 * The body material comes from sharedMaterials, so body colour changes reach every renderer that
 * shares it. The texture and colour setters write named shader properties. SetHairModel shows only
 * the hairHolder child whose name matches and remembers that child's Animator, which the open and
 * close methods then drive through an IsOpen bool. SetBody maps a face texture name to body skin
 * and fresnel colours.
 */
using UnityEngine;

public class FaceShader : MonoBehaviour
{
    public Texture2D texFarbanje;
    Material shaderFaca;
    Material shaderEyelashe;
    public Transform hairHolder;
    Material shaderBody;
    Animator currentHairAnimator;
    
    // Use this for initialization
    void Awake()
    {
        // Only the first material slot of each renderer is used.
        shaderFaca = gameObject.GetComponent<SkinnedMeshRenderer>().materials[0];
        shaderBody = transform.parent.Find("Body01").GetComponent<SkinnedMeshRenderer>().sharedMaterials[0];
        shaderEyelashe = transform.parent.Find("Eyelashes").GetComponent<SkinnedMeshRenderer>().materials[0];
    }

    public void SetFaceTexture(Texture2D tex)
    {
        // This writes the same _MainTex property as SetBaseTexture.
        shaderFaca.SetTexture("_MainTex", tex);
    }

    public void SetRedTex(Texture2D tex)
    {
        shaderFaca.SetTexture("_Makeup", tex);        
    }

    public void SetGreenTex(Texture2D tex)
    {
        shaderFaca.SetTexture("_MakeupGreen", tex);
    }

    public void SetRedSljokiceTex(Texture2D tex)
    {
        shaderFaca.SetTexture("_MaskaSljokice", tex);
    }

    public void SetGreenSljokiceTex(Texture2D tex)
    {
        shaderFaca.SetTexture("_MaskaSljokiceGreen", tex);
    }

    public void SetBaseTexture(Texture2D tex)
    {
        shaderFaca.SetTexture("_MainTex", tex);
    }

    public Texture2D GetRedTex()
    {
        // The cast passes null through when no texture is set, and throws InvalidCastException if
        // the property holds a texture that is not 2D.
        return (Texture2D)shaderFaca.GetTexture("_Makeup");
    }

    public Texture2D GetGreenTex()
    {
        return (Texture2D)shaderFaca.GetTexture("_MakeupGreen");
    }

    public Texture2D GetRedSljokiceTex()
    {
        return (Texture2D)shaderFaca.GetTexture("_MaskaSljokice");
    }

    public Texture2D GetGreenSljokiceTex()
    {
        return (Texture2D)shaderFaca.GetTexture("_MaskaSljokiceGreen");
    }

    public void SetBrowOffset(float positionY)
    {
        // The current offset is read first so that X is kept and only Y changes: for example, an
        // offset of (0.2, 0) with positionY 0.1 becomes (0.2, 0.1).
        Vector2 offset = shaderFaca.GetTextureOffset("_Brows");
        shaderFaca.SetTextureOffset("_Brows", new Vector2(offset.x ,positionY));
    }
    public void SetBrowColor(Color color)
    {
        shaderFaca.SetColor("_BrowColor", color);
    }

    public void SetUnderHairColor(Color color)
    {
        shaderFaca.SetColor("_HairColor", color);
    }

    public void SetHairModel(string model)
    {
        // hairHolder is set in the scene (it is serialized); these methods throw until it is.
        foreach(Transform t in hairHolder)
        {
            // The name must match exactly. If no child matches, every hair mesh is hidden and the
            // previously cached Animator stays current.
            if (t.name == model)
            {
                // This stays null if the matching child has no Animator, and the open and close
                // checks below rely on that.
                currentHairAnimator = t.GetComponent<Animator>();
                t.GetComponent<SkinnedMeshRenderer>().enabled = true;
            }
            else
            {
                t.GetComponent<SkinnedMeshRenderer>().enabled = false;
            }
        }
    }

    public void SetHairColor(Color color)
    {
        foreach (Transform t in hairHolder)
        {
            // Every hair child gets the colour, hidden ones included, so the colour carries over
            // when the model is switched.
            Material m = t.GetComponent<SkinnedMeshRenderer>().materials[0];
            m.SetColor("_Color", color);
        }
        // The face's under-hair tint is kept in step with the hair.
        SetUnderHairColor(color);
    }

    public void OpenHairAnimation()
    {
        // Unity's bool conversion treats a missing or destroyed Animator as false, so nothing
        // plays until a hair model with an Animator has been chosen.
        if (currentHairAnimator)
        {
            PlayHairAnimation(true);
        }
    }

    public void CloseHairAnimation()
    {
        if (currentHairAnimator)
        {
            PlayHairAnimation(false);
        }
    }
    void PlayHairAnimation(bool isOpen)
    {
        currentHairAnimator.SetBool("IsOpen",isOpen);
    }

    public void SetEyelasheTexture(Texture2D tex)
    {
        shaderEyelashe.SetTexture("_Eyelashes", tex);
    }

    public void SetEyelasheColorEdge(Color color)
    {
        shaderEyelashe.SetColor("_Color1", color);
    }
    public void SetEyelasheColorBase(Color color)
    {
        shaderEyelashe.SetColor("_Color2", color);
    }

    public void SetBody(string skin)
    {
        
        switch (skin)
        {
            case "FaceEuropeTexture":
                // Each channel is a 0–255 value divided by 255 to fit Color's 0–1 range. An
                // unmatched name leaves the body colours unchanged.
                shaderBody.SetColor("_SkinColor", new Color(236 / 255.0f, 169 / 255.0f, 111 / 255.0f));
                shaderBody.SetColor("_FresnelColor", new Color(107 / 255.0f, 80 / 255.0f, 58 / 255.0f));
                break;
            case "FaceAfricanTexture":
                shaderBody.SetColor("_SkinColor", new Color(139 / 255.0f, 78 / 255.0f, 41 / 255.0f));
                shaderBody.SetColor("_FresnelColor", new Color(150 / 255.0f, 118 / 255.0f, 93 / 255.0f));
                break;
            case "FaceAsianTexture":
                shaderBody.SetColor("_SkinColor", new Color(234 / 255.0f, 194 / 255.0f, 155 / 255.0f));
                shaderBody.SetColor("_FresnelColor", new Color(150 / 255.0f, 118 / 255.0f, 93 / 255.0f));
                break;
            default:
                break;
        }
        
    }
}
