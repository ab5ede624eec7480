/*
 * Back wall decoration at x 0, level with its floor base.
 */
using UnityEngine;

public class WallBack : Decoration
{
    public WallBack(Floor parent, float index, float depth) : base(parent, depth) {
        Prefab = "WallBack";
        // Floor 3 lands at y 30.
        Position = new Vector3(0, index * 10, Depth);
    }
}
