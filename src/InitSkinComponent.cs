/*
 * Collects the three material arrays into MaterialGroups in the fixed order Default, Alternate,
 * Highlight. Both methods do the same thing, and each call appends without clearing, so two calls
 * leave six entries (indexes 0–2, then 3–5).
 */
using System.Collections.Generic;
using UnityEngine;

public class InitSkinComponent : MonoBehaviour
{
    public Material[] DefaultMaterials, AlternateMaterials, HighlightMaterials;
    public List<Material[]> MaterialGroups = new List<Material[]>();
    public void RegisterMaterials()
    {
        MaterialGroups.Add(DefaultMaterials);
        MaterialGroups.Add(AlternateMaterials);
        MaterialGroups.Add(HighlightMaterials);
    }
    public void RegisterMaterialsAlternate()
    {
        MaterialGroups.Add(DefaultMaterials);
        MaterialGroups.Add(AlternateMaterials);
        MaterialGroups.Add(HighlightMaterials);
    }
}
