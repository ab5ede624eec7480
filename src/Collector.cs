/*
 * Decoration at x 0, placed 1.5 to 3 units above its floor base.
 */
using UnityEngine;

public class Collector : Decoration
{
    public Collector(Floor parent, float index, float depth) : base(parent, depth) {
        Prefab = "Collector";
        Position = new Vector3(0, index * 10 + Random.Range(1.5f, 3f), Depth);
    }
}
