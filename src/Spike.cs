/*
 * Wall spike at x 2.6, or at x -2.6 when flip is set.
 */
using UnityEngine;

public class Spike : Decoration
{
    public Spike(Floor parent, float height, float depth, bool flip = false) : base(parent, depth) {
        Prefab = "Spike";
        // Because isFlipped is always true, the pool mirrors the spike exactly when flip is true.
        isFlipped = true;
        this.flip = flip;

        if (flip)
        {
            Position = new Vector3(-2.6f, parent.Index * 10 + height, depth);
        }
        else
        {
            Position = new Vector3(2.6f, parent.Index * 10 + height, depth);
        }
    }
}
