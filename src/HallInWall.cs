using UnityEngine;

public class HallInWall : Decoration
{
    public HallInWall(Floor parent, float index, float depth) : base(parent, depth) {
        Prefab = "HallInWall";
        // The y value is index * 10 and x is fixed at 2.
        Position = new Vector3(2f, index * 10, Depth);
    }
}
