using UnityEngine;

public class PipeB : Decoration
{
    public PipeB(Floor parent, float index, float depth) : base(parent, depth) {
        Prefab = "PipeB";
        // Placed within 2 units above or below the floor base at index * 10.
        Position = new Vector3(0, index * 10 + Random.Range(-2f, 2f), Depth);
    }
}
