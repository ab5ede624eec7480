using UnityEngine;

public class SpiderWeb : Decoration
{
    public SpiderWeb(Floor parent, float index, float depth) : base(parent, depth) {
        Prefab = "SpiderWeb";
        // The web is placed within 2 units of the floor base at index * 10.
        Position = new Vector3(0, index * 10 + Random.Range(-2f, 2f), Depth);
    }
}
