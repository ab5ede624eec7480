/*
 * Builds the floor above each new best floor and stores it. RemoveReward indexes that store
 * directly, so a missing floor throws.
 */
using UnityEngine;
using UnityEngine.Events;

public class FloorGenerator {
    FloorRepository repo = new FloorRepository();

    public FloorGenerator() {
        Level.BestFloorUpdate += OnBestPositionUpdated;
    }

    private void OnBestPositionUpdated(int bestFloor) {
        var floor = new Floor(bestFloor + 1);
        repo.AddFloor(floor);
    }

    public void Clear() {
        repo.Clear();
    }

    public void RemoveReward(int floor) {
        repo.floors[floor].RemoveReward();
    }
}
