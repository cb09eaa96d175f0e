/*
 * Exposes on a component an array of animation clips, a long hierarchy path string and a shorter
 * replacement path, alongside a public AddCurve method.
 */
using UnityEngine;

public class AnimationAddCurve : MonoBehaviour
{
    public AnimationClip[] clips;

    public string curvePath = "AllMotionsRadni:AllMotionsFile:AllMotionsFile:AllMotionsFile:Girl_MASTER/AllMotionsRadni:AllMotionsFile:AllMotionsFile:AllMotionsFile:PLAYER/AllMotionsRadni:AllMotionsFile:AllMotionsFile:AllMotionsFile:Eyelashes";
    public string curvePathReplace = "PLAYER/Eyelashes";

    public void AddCurve()
    {
    }
}
