/*
 * Reward pickup placed up to 2 units off centre and up to 2 units off its floor base.
 */
using UnityEngine;
using UnityEngine.Events;

public class Shuriken : Decoration
{
    public Shuriken(Floor parent, float height, float depth) : base(parent, depth) {
        Prefab = "Shuriken";
        Position = new Vector3(Random.Range(-2f, 2f), parent.Index * 10 + Random.Range(-2f, 2f), depth);
    }
}
