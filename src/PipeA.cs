using UnityEngine;

public class PipeA : Decoration
{
    public PipeA(Floor parent, float index, float depth) : base(parent, depth) {
        Prefab = "PipeA";
        // Placed within 2 units above or below the floor base at index * 10.
        Position = new Vector3(0, index * 10 + Random.Range(-2f, 2f), Depth);
    }
}
