/*
 * Plank decoration 0 to 3 units above its floor base, pooled as WoodPlanksFG.
 */
using UnityEngine;

public class WoodPlank : Decoration
{
    public WoodPlank(Floor parent, float index, float depth) : base(parent, depth) {
        Prefab = "WoodPlanksFG";
        Position = new Vector3(0, index * 10 + Random.Range(0f, 3f), Depth);
    }
}
