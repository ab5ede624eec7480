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
        pool.AddPool(null, 3, parent);
        var floor = new Floor(1);
        var left = new Spike(floor, 3, 0.5f, true);
        var right = new Spike(floor, 5, 0.5f);
        var third = new Spike(floor, 7, 0.5f);

        left.OnFloorActiveStateChanged(true);
        left.OnFloorActiveStateChanged(true);
        var shown = Shown(parent);
        Assert.Single(shown);
        Assert.Equal(-1, shown[0].localScale.x);

        right.OnFloorActiveStateChanged(true);
        third.OnFloorActiveStateChanged(true);
        shown = Shown(parent);
        Assert.Equal(new[] { third.Position.y, right.Position.y }.OrderBy(y => y), shown.Select(t => t.position.y).OrderBy(y => y));
        Assert.All(shown, t => Assert.Equal(1, t.localScale.x));
    }

    static Transform[] Shown(Transform parent)
    {
        return parent.GetComponentsInChildren<Transform>().Where(t => t != parent).ToArray();
    }
}
