/*
 * Holds floors by Index. AddFloor returns null for a repeated index or for the same instance, and
 * otherwise returns the stored floor. Clear destroys each floor before emptying the store.
 */
using System.Collections.Generic;
using UnityEngine;

public class FloorRepository {
    internal Dictionary<int, Floor> floors;

    public FloorRepository() {
        floors = new Dictionary<int, Floor>();
    }

    internal Floor AddFloor(Floor floor) {
        if(floors.ContainsKey(floor.Index) || floors.ContainsValue(floor)) {
            return null;
        }

        floors.Add(floor.Index, floor);

        return floors[floor.Index];
    }


    internal void Clear() {
        foreach (var item in floors.Values) {
            item.Destroy();
        }

        floors.Clear();
    }
}
