/*
 * One level floor. On construction it fills List with randomly chosen background pieces, traps and
 * possibly a shuriken, each a Decoration bound to this floor. The floor becomes active when the
 * player's current floor is within one of Index. Each change of isActive goes to its decorations
 * through FloorActiveStateChange, which the pool uses to show them. Destroy unsubscribes the floor
 * and releases every decoration.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Floor {
    private bool active = false;

    public bool isActive {
        get => active; set {
            var old = active;
            active = value;
            // Raised only on a real change, so assigning the same value again does not show the
            // decorations twice.
            if(old != value) {
                FloorActiveStateChange(value);
            }
        }
    }

    public UnityAction<bool> FloorActiveStateChange = delegate { };
    private List<List<Socket>> sockets = new List<List<Socket>>();

    public Floor(int index) {
        this.Index = index;
        List = new List<Decoration>();

        GenerateDecorationContents();
        GenerateTraps();
        GenerateBonuses();

        // Floors start inactive, and only a later Level position change activates them.
        Level.FloorPositionChanged += OnFloorPositionChanged;
    }

    public int Index { get; private set; }

    private void initSocket() {
        for (int i = 0; i < 2; i++) {
            sockets[i] = new List<Socket>();
        }
    }

    private void GenerateTraps() {
        AddSpikes(5);
        AddAxe();
        AddSaws();
    }

    /// <summary>
    /// At most two saws, one a wall, each with a 3 in 5 chance.
    /// </summary>
    private void AddSaws() {
        for (int i = 0; i < 2; i++) {
            if (Random.Range(0, 5) > 1) {
                List.Add(new CircularSaw(this, Random.Range(0, 10), 0.5f, i == 1));
            }
        }
    }

    private void AddAxe() {
        List.Add(new BigAxe(this, Random.Range(-1f, 1f), 0f));
    }

    /// <summary>
    /// At most count spikes in all, the right wall first. Each of the 10 slots per wall gets a spike
    /// with a 3 in 5 chance while the count lasts.
    /// </summary>
    private void AddSpikes(int count) {
        var limit = count;

        for (int i = 0; i < 10; i++) {
            if (Random.Range(0, 5) > 1 && limit > 0) {
                List.Add(new Spike(this, i, 0.5f));
                limit--;
            }
        }

        for (int i = 0; i < 10; i++) {
            if (Random.Range(0, 5) > 1 && limit > 0) {
                List.Add(new Spike(this, i, 0.5f, true));
                limit--;
            }
        }
    }

    private void OnFloorPositionChanged(int currentFloor) {
        // With the player on floor 5, floors 4, 5 and 6 are active.
        isActive = Mathf.Abs(currentFloor - Index) <= 1;
    }

    public List<Decoration> List { get; private set; }

    private void GenerateDecorationContents() {
        List.Add(new WallBack(this, Index, 0.6f));
        List.Add(new FloorCap(this, Index, 1));

        // Random.Range(0, 5) returns 0 to 4, so > 3 is a 1 in 5 chance. The Collector is tried
        // only when there is no HallInWall, so it appears 4 times in 25.
        if (Random.Range(0, 5) > 3) {
            List.Add(new HallInWall(this, Index, 0.5f));
        }
        else if (Random.Range(0, 5) > 3) {
            List.Add(new Collector(this, Index, 0.5f));
        }

        // Here > 2 is a 2 in 5 chance, and the > 1 checks below are a 3 in 5 chance.
        if (Random.Range(0, 5) > 2) {
            List.Add(new SpiderWeb(this, Index, 0.3f));
        }

        if (Random.Range(0, 5) > 1) {
            List.Add(new ScarA(this, Index, 0.55f));
        }

        if (Random.Range(0, 5) > 1) {
            List.Add(new ScarB(this, Index, 0.55f));
        }

        if (Random.Range(0, 5) > 1) {
            List.Add(new WoodPlank(this, Index, 0));
        }

        // PipeA appears 2 times in 5. PipeB is tried only when there is no PipeA, so it appears 6
        // times in 25.
        if (Random.Range(0, 5) > 2) {
            List.Add(new PipeA(this, Index, -1));
        }
        else if (Random.Range(0, 5) > 2) {
            List.Add(new PipeB(this, Index, -1));
        }
    }

    private void GenerateBonuses() {
        if (Random.Range(0, 5) > 1) {
            List.Add(new Shuriken(this, Index, 0.5f));
        }
    }

    internal bool RemoveReward() {
        // Takes the first shuriken found. When there is none, reward is null, nothing is removed
        // and false is returned.
        var reward = List.Find(d=> d.Prefab == "Shuriken");
        List.Remove(reward);
        reward?.Destroy();

        return reward != null;
    }

    internal void Destroy() {
        Level.FloorPositionChanged -= OnFloorPositionChanged;

        // Each decoration drops its subscription to this floor's event.
        foreach (var decoration in List) {
            decoration.Destroy();
        }

        List.Clear();
    }
}
