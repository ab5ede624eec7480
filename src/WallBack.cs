using UnityEngine;

public class WallBack : Decoration
{
    public WallBack(Floor parent, float height, float depth) : base(parent, depth) {
        Prefab = "WallBack";
        // Here height is the floor index, so floor 3 lands at y 30.
        Position = new Vector3(0, height * 10, Depth);
    }
}
