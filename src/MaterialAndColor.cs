/*
 * Serializable pairs of a material, given directly or by name, with main and specular colors.
 */
using UnityEngine;

[System.Serializable]
public struct MaterialAndColors
{
    public Material material;
    public Color mainColor, specularColor;
}

[System.Serializable]
public struct MaterialNameAndColors
{
    public string material;
    public Color mainColor, specularColor;
}
