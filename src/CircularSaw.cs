using UnityEngine;

public class CircularSaw : Decoration
{
    public CircularSaw(Floor parent, float height, float depth, bool flip = false) : base(parent, depth) {
        Prefab = "CircularSaw";
        // Flipped saws sit on the left wall at x -2.6 and the rest on the right at x 2.6, height
        // units above the floor base.
        Position = new Vector3(flip ? -2.6f : 2.6f, parent.Index * 10 + height, depth);
    }
}
