/*
 * Swaps the main texture on the referenced material.
 */
using UnityEngine;

public class colorS : MonoBehaviour
{

    public Material material;

    public void settexture(Texture2D t)
    {
        material.mainTexture = t;
    }
}
