using UnityEngine;

public class HallInWall : Decoration
{
    public HallInWall(Floor parent, float height, float depth) : base(parent, depth) {
        Prefab = "HallInWall";
        // height is the floor index, so the y value is Index * 10 and x is fixed at 2.
        Position = new Vector3(2f, height * 10, Depth);
    }
}
