/*
 * Axe trap centred at x 0, raised height units above its floor base.
 */
using UnityEngine;

public class BigAxe : Decoration
{
    public BigAxe(Floor parent, float height, float depth) : base(parent, depth) {
        Prefab = "BigAxe";
        Position = new Vector3(0, parent.Index * 10 + height, depth);
    }
}
