/*
 * Applies face-shape parameters as blend-shape weights across a head's skinned meshes. Awake
 * caches the head renderer on this object and the piercing, eye and eyelash renderers found as
 * siblings under the same parent, so every setter needs Awake to have run first. SetAllSkinParam
 * walks the global parameter name list, fetches each SkinItem from a SkinData and passes it to
 * SetSkinParam. That method sends eye parameters to both eyes and all others to the head and
 * piercing meshes, and a few of those also drive an eyelash blend shape.
 */
using UnityEngine;

public class FaceGeometry : MonoBehaviour
{
    public SkinnedMeshRenderer skinHead;
    public SkinnedMeshRenderer skinHeadPiercing;
    public SkinnedMeshRenderer skinEyeLeft;
    public SkinnedMeshRenderer skinEyeRight;
    public SkinnedMeshRenderer skinEyelashes;

    // Use this for initialization
    void Awake()
    {
        skinHead = GetComponent<SkinnedMeshRenderer>();
        // Each sibling must exist under this exact name beside this object, or the chained
        // GetComponent call throws.
        skinHeadPiercing = transform.parent.Find("Face_Piercing").GetComponent<SkinnedMeshRenderer>();
        skinEyeLeft = transform.parent.Find("EyeAltL").GetComponent<SkinnedMeshRenderer>();
        skinEyeRight = transform.parent.Find("EyeAltR").GetComponent<SkinnedMeshRenderer>();
        skinEyelashes = transform.parent.Find("Eyelashes").GetComponent<SkinnedMeshRenderer>();
    }

    public void SetAllSkinParam(SkinData data)
    {
        for (int i = 0; i < GlobalVariables.skinParamNames.Length; i++)
        {
            string paramName = GlobalVariables.skinParamNames[i];
            SetSkinParam(data.GetItem(paramName));
        }
    }

    /// <summary>
    /// The head and piercing meshes take separate blend-shape indices but receive the same weight.
    /// </summary>
    public void SetSkinHeadParam(int index, int indexP, float value)
    {
        skinHead.SetBlendShapeWeight(index, value);
        skinHeadPiercing.SetBlendShapeWeight(indexP, value);
    }

    public void SetSkinEyesParam(int index, float value)
    {
        skinEyeLeft.SetBlendShapeWeight(index, value);
        skinEyeRight.SetBlendShapeWeight(index, value);
    }

    public void SetSkinEyelasheParam(int index, float value)
    {
        skinEyelashes.SetBlendShapeWeight(index, value);
    }

    public void SetSkinParam(SkinItem item)
    {
        // These names bypass the head mesh entirely and apply one shared index to both eyes.
        if (item.name == "EyeDialation" || item.name == "EyeSize")
        {
            SetSkinEyesParam(item.index, item.value);
        }
        else
        {
            SetSkinHeadParam(item.index, item.indexPiercing, item.value);
            // The eyelash mesh follows these head shapes at fixed indices of its own, with the
            // same weight.
            if (item.name == "AsianEyes")
            {
                SetSkinEyelasheParam(4, item.value);
            }
            else if (item.name == "EyesSize")
            {
                SetSkinEyelasheParam(11, item.value);
            }
            else if (item.name == "Brows")
            {
                SetSkinEyelasheParam(12, item.value);
            }
            else if (item.name == "NoseNarrow")
            {
                SetSkinEyelasheParam(1, item.value);
            }
            else if (item.name == "NoseWide")
            {
                SetSkinEyelasheParam(2, item.value);
            }
        }
    }
}
