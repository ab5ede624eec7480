/*
 * Cap piece placed exactly at its floor's base height, index times 10.
 */
using UnityEngine;

public class FloorCap : Decoration
{
    public FloorCap(Floor parent, float index, float depth) : base(parent, depth) {
        Prefab = "FloorCap";
        Position = new Vector3(0, index*10, Depth);
    }
}
