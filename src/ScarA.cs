/*
 * Scar decoration at x -1.8, within 2 units of its floor base.
 */
using UnityEngine;

public class ScarA : Decoration
{
    public ScarA(Floor parent, float index, float depth) : base(parent, depth) {
        Prefab = "ScarA";
        Position = new Vector3(-1.8f, index * 10 + Random.Range(-2f, 2f), Depth);
    }
}
