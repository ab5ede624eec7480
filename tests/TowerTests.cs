/*
 * Tests the tower's pieces one at a time: floors and their active flag, the best floor, the floor
 * repository, the decoration pool, seeded floor contents, and two traps run frame by frame. Each
 * test builds only the objects it needs. It calls the static handlers directly instead of playing,
 * and counts what the events report.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TowerTests : SceneTest
{
    [Fact]
    public void FloorIsActiveBesideThePlayerAndRaisesOnlyWhenTheFlagFlips()
    {
        var floor = new Floor(4);
        var raised = new List<bool>();
        floor.FloorActiveStateChange += raised.Add;

        // Six moves raise only two events. Floor 4 turns on once and off once, and the repeated 6
        // raises nothing.
        foreach (var current in new[] { 2, 3, 4, 5, 6, 6 })
            Level.FloorPositionChanged(current);

        Assert.Equal(new[] { true, false }, raised);
        Assert.False(floor.isActive);
    }

    [Fact]
    public void BestFloorOnlyRisesAndEachRiseBuildsTheFloorAbove()
    {
        var best = new List<int>();
        var built = new List<int>();
        Level.BestFloorUpdate += best.Add;
        Decoration.DecorationCreated += d => { if (d is WallBack) built.Add(d.parent.Index); };
        new GameObject("Game").AddComponent<Level>();
        Engine.Frame();
        GameState.State = GameStates.Game;

        foreach (var y in new[] { 20f, 10f, 30f, 0f })
            NinjaController.NinjaMoved(null, new Vector3(0, y, 0));

        // The 0 and the floor 1 wall come before any move, since the later values only rise. Moves
        // to y 20 and 30 raise the best to 2 and 3 and build floors 3 and 4. Moves to 10 and 0
        // change nothing.
        Assert.Equal(new[] { 0, 2, 3 }, best);
        Assert.Equal(new[] { 1, 3, 4 }, built);
    }

    [Fact]
    public void RepositoryKeepsTheFirstFloorOfAnIndex()
    {
        var repo = new FloorRepository();
        var first = new Floor(2);

        Assert.Same(first, repo.AddFloor(first));
        Assert.Null(repo.AddFloor(new Floor(2)));
        Assert.Same(first, repo.floors[2]);
    }

    [Fact]
    public void PoolPlacesOnceMirrorsFlippedSpikesRotatesAndSkipsMissingPrefabs()
    {
        var pool = new DecorationPool();
        var parent = new GameObject("Middleground").transform;
        pool.AddPool(new GameObject("Spike"), 2, parent);
        // The null pool adds no objects, so only the two spikes can show.
        pool.AddPool(null, 3, parent);
        var floor = new Floor(1);
        var left = new Spike(floor, 3, 0.5f, true);
        var right = new Spike(floor, 5, 0.5f);
        var third = new Spike(floor, 7, 0.5f);

        left.OnFloorActiveStateChanged(true);
        left.OnFloorActiveStateChanged(true);
        var shown = Shown(parent);
        Assert.Single(shown);
        // Activating twice still places one object, mirrored by an x scale of -1.
        Assert.Equal(-1, shown[0].localScale.x);

        right.OnFloorActiveStateChanged(true);
        third.OnFloorActiveStateChanged(true);
        shown = Shown(parent);
        // The pool holds two, so the third spike takes the left spike's object. It shows at the
        // third's height with the mirror undone.
        Assert.Equal(new[] { third.Position.y, right.Position.y }.OrderBy(y => y), shown.Select(t => t.position.y).OrderBy(y => y));
        Assert.All(shown, t => Assert.Equal(1, t.localScale.x));
    }

    [Fact]
    public void FloorsHoldAnAxeWallSawsAndShurikens()
    {
        // Saws sit on either wall at x 2.6 and within 9 units above their floor's base at Index
        // times 10.
        Random.InitState(3);
        var floors = Enumerable.Range(1, 10).Select(i => new Floor(i)).ToList();
        var saws = floors.SelectMany(f => f.List.OfType<CircularSaw>()).ToList();

        Assert.All(floors, f => Assert.Single(f.List.OfType<BigAxe>()));
        Assert.All(floors, f => Assert.InRange(f.List.OfType<Spike>().Count(), 0, 5));
        Assert.Contains(floors, f => f.List.Any(d => d is Shuriken));
        Assert.NotEmpty(saws);
        Assert.All(saws, s => Assert.Equal(2.6f, System.Math.Abs(s.Position.x)));
        Assert.All(saws, s => Assert.InRange(s.Position.y - s.parent.Index * 10, 0, 9));
    }

    [Fact]
    public void CollectedShurikenIsNotPlacedAgain()
    {
        Random.InitState(3);
        var floor = Enumerable.Range(1, 10).Select(i => new Floor(i)).First(f => f.List.Any(d => d is Shuriken));
        var placed = 0;
        Decoration.DecorationActivated += d => { if (d is Shuriken) placed++; };

        floor.isActive = true;
        floor.RemoveReward();
        floor.isActive = false;
        floor.isActive = true;

        Assert.Equal(1, placed);
    }

    [Fact]
    public void SuspendedRollerStaysAndSpikeLeavingGunnerStopsShooting()
    {
        var saw = Trap<Saws>(new Vector3(2.6f, 5, 0));
        saw.Roller = true;
        var spike = Trap<Spikes>(new Vector3(-2.6f, 15, 0));
        spike.Gunner = true;
        // A frame runs before the move is sent. With the ninja at y 10, between the saw at 5 and
        // the spike at 15, both traps move.
        Engine.Frame();
        NinjaController.NinjaMoved(null, new Vector3(0, 10, 0));
        Frames(5);
        Assert.NotEqual(5f, saw.transform.position.y);
        Assert.NotEqual(-2.6f, spike.transform.position.x);

        Traps.PlayerHasDied(saw.transform);
        spike.Gunner = false;
        // Positions are taken one frame after the death and the flag change, then must stay put.
        Frames(1);
        var sawAt = saw.transform.position;
        var spikeAt = spike.transform.position;
        Frames(5);

        Assert.Equal(sawAt.y, saw.transform.position.y);
        Assert.Equal(spikeAt.x, spike.transform.position.x);
    }

    /// <summary>
    /// Builds T on a root over a Body with 1 by 1 renderer bounds, a BoxCollider2D and Traps, all
    /// added before T.
    /// </summary>
    static T Trap<T>(Vector3 position) where T : MonoBehaviour, new()
    {
        var trap = new GameObject(typeof(T).Name);
        trap.transform.position = position;
        var body = new GameObject("Body");
        body.transform.SetParent(trap.transform);
        body.AddComponent<MeshRenderer>().bounds = new Bounds(new Vector3(), new Vector3(1, 1, 0));
        body.AddComponent<SpriteRenderer>().bounds = new Bounds(new Vector3(), new Vector3(1, 1, 0));
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<Traps>();
        return trap.AddComponent<T>();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    static Transform[] Shown(Transform parent)
    {
        // Leaves out the parent, which GetComponentsInChildren also returns.
        return parent.GetComponentsInChildren<Transform>().Where(t => t != parent).ToArray();
    }
}
