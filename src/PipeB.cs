using UnityEngine;

public class PipeB : Decoration
{
    public PipeB(Floor parent, float height, float depth) : base(parent, depth) {
        Prefab = "PipeB";
        // Placed within 2 units above or below the floor base at height * 10.
        Position = new Vector3(0, height * 10 + Random.Range(-2f, 2f), Depth);
    }
}
