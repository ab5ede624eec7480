/*
 * Scene component that sets up object pools for every decoration prefab, creates the floor
 * generator and tracks the player's floor. Player moves during the Game state update CurrentFloor.
 * A rise above BestFloor raises BestFloorUpdate, which makes the generator build the next floor.
 * Each floor change raises FloorPositionChanged, which floors use to switch themselves on or off.
 * Restart switches the state and clears all floors.
 */
using UnityEngine;
using UnityEngine.Events;

public class Level : MonoBehaviour
{
    [Header("Pooling parents")]

    [SerializeField]
    private Transform background;

    [SerializeField]
    private Transform middleground;

    [SerializeField]
    private Transform foreground;

    [Header("Generator Prefabs")]

    [SerializeField]
    private GameObject WallBackPrefab;

    [SerializeField]
    private GameObject HallInWallPrefab;

    [SerializeField]
    private GameObject CollectorPrefab;

    [SerializeField]
    private GameObject SpiderWebPrefab;

    [SerializeField]
    private GameObject ScarAPrefab;

    [SerializeField]
    private GameObject ScarBPrefab;

    [SerializeField]
    private GameObject PipeAPrefab;

    [SerializeField]
    private GameObject PipeBPrefab;

    [SerializeField]
    private GameObject WoodPlankPrefab;

    [SerializeField]
    private GameObject FloorCapPrefab;

    [Header("Trap Prefabs")]
    [SerializeField]
    private GameObject SpikePrefab;
    [SerializeField]
    private GameObject CircularSawPrefab;
    [SerializeField]
    private GameObject BigAxePrefab;

    [Header("Bonuses")]
    [SerializeField]
    private GameObject ShurikenPrefab;
    DecorationPool pool;
    FloorGenerator gen;

    public static UnityAction<int> BestFloorUpdate = delegate { };
    public static UnityAction<int> FloorPositionChanged = delegate { };

    public string log;

    private int bestFloor = -1;
    [SerializeField]
    private int currentFloor = -1;

    void Start() {
        // The pool subscribes to Decoration events in its constructor, so it is made before any
        // floor exists.
        pool = new DecorationPool();

        // Sizes cap how many objects of a kind show at once. Spikes reach at most 5 per floor, 15
        // across 3 active floors, within the 50 in the pool.
        pool.AddPool(WallBackPrefab, 6, background);
        pool.AddPool(FloorCapPrefab, 6, background);
        pool.AddPool(HallInWallPrefab, 5, background);
        pool.AddPool(CollectorPrefab, 5, background);
        pool.AddPool(SpiderWebPrefab, 10, background);
        pool.AddPool(ScarAPrefab, 10, background);
        pool.AddPool(ScarBPrefab, 10, background);
        pool.AddPool(PipeAPrefab, 5, foreground);
        pool.AddPool(PipeBPrefab, 5, foreground);
        pool.AddPool(WoodPlankPrefab, 10, foreground);
        pool.AddPool(SpikePrefab, 50, middleground);
        pool.AddPool(BigAxePrefab, 3, middleground);
        pool.AddPool(CircularSawPrefab, 6, middleground);
        pool.AddPool(ShurikenPrefab, 3, middleground);

        gen = new FloorGenerator();
        // Set after the generator subscribes, so raising the best floor from -1 to 0 creates floor
        // 1.
        BestFloor = 0;
        NinjaController.NinjaMoved += OnPlayerMove;
        NinjaController.NinjaCollect += OnNinjaCollectReward;
    }

    void OnDestroy() {
        NinjaController.NinjaMoved -= OnPlayerMove;
        NinjaController.NinjaCollect -= OnNinjaCollectReward;
    }

    private void OnNinjaCollectReward(int floor) {
        gen.RemoveReward(floor);
    }

    public void Restart() {
        // Requires a MainGame component on this GameObject. The Restart state reaches every
        // GameStateChanged listener before the floors are destroyed.
        GetComponent<MainGame>().SetGameState("Restart");
        gen.Clear();

        Debug.Log("Restart Started");
    }

    private void OnPlayerMove(NinjaController ninja, Vector3 position) {
        if (GameState.State == GameStates.Game) {
            CurrentFloor = FloorAt(position);
        }
    }

    private int FloorAt(Vector3 position) {
        // Floors are 10 units tall: y 14 rounds to floor 1 and y 16 rounds to floor 2.
        return (int)Mathf.Round(position.y / 10f);
    }

    private int BestFloor {
        get => bestFloor;
        set {
            var oldFloor = bestFloor;
            bestFloor = value;

            // Only a rise raises the event, so setting a lower or equal floor creates nothing.
            if (bestFloor > oldFloor) {
                BestFloorUpdate(value);
            }
        }
    }

    private int CurrentFloor {
        get => currentFloor;
        set {
            if (currentFloor != value) {
                currentFloor = value;

                // The best floor is updated before FloorPositionChanged is raised, so the floor
                // built above it already hears the new position. Reaching floor 3 for the first
                // time builds floor 4, then activates floors 2, 3 and 4.
                if (BestFloor < CurrentFloor) {
                    BestFloor = CurrentFloor;
                }

                FloorPositionChanged(CurrentFloor);
            }
        }
    }
}
