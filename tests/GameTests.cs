/*
 * Drives the whole game through a Host by text commands (press Class.Method with an optional
 * argument, tap, point x y, wait seconds) and checks what a player would then see. The checks
 * cover screen animations, button states, the ninja's transform and skeleton, texts, pooled clones
 * under the layers, and saved preferences. Play takes a fresh host into the Game state; the other
 * helpers read the ninja, its skeletons and the placed clones. Host.Run returns the reply text,
 * and several tests match that text directly.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// What the game does for a player, one test each, through the example's scene: commands in, then
/// what a player would see.
/// </summary>
public class GameTests : SceneTest
{
    [Fact]
    public void StartShowsLoginAndFlicksTheTapText()
    {
        var host = new Host();
        var tap = host.Scene.Canvas.transform.GetComponentInChildren<FlickedText>().GetComponent<Text>();
        // The alpha is read as a Color32 byte, 0 to 255 after rounding, every 0.02 s for 4 s. It
        // must drop to 3 or lower, and at some sample it must rise by exactly 2, so the text fades
        // gradually rather than jumping.
        var alphas = Enumerable.Range(0, 200).Select(i => { host.Run("wait 0.02"); return ((Color32)tap.color).a; }).ToList();

        Assert.Equal("ShowLoginScreen", host.Scene.Screens["LoginScreen"].lastPlayed.name);
        Assert.True(alphas.Min() <= 3);
        Assert.Contains(alphas.Zip(alphas.Skip(1)), pair => pair.Second == pair.First + 2);
    }

    /// <summary>
    /// Up has no clip of its own: it replays the Down clip at speed -1.
    /// </summary>
    [Fact]
    public void ScreensPlayForwardAndBackAndLockTheirButtons()
    {
        var host = new Host();
        var settings = host.Scene.Screens["SettingsScreen"];
        host.Run("press MenuNavigation.ShowSettingsScreen");
        Assert.Equal(1f, settings["ShowSettingsScreen"].speed);

        host.Run("press MenuNavigation.DownSettingsScreen");
        Assert.All(settings.GetComponentsInChildren<Button>(), b => Assert.False(b.interactable));

        host.Run("press MenuNavigation.UpSettingsScreen");
        Assert.Equal("DownSettingsScreen", settings.lastPlayed.name);
        Assert.Equal(-1f, settings.lastPlayed.speed);
        // The stub Animation moves time by speed times deltaTime. So 0.5 minus one Engine.Step is
        // where a reverse run started at 0.5 stands after one step, compared to three decimals.
        Assert.Equal(0.5f - Engine.Step, settings.lastPlayed.time, 3);
        Assert.All(settings.GetComponentsInChildren<Button>(), b => Assert.True(b.interactable));

        host.Run("press MenuNavigation.ShowMainMenu");
        Assert.True(host.Scene.Game.activeSelf);
        Assert.Equal(GameStates.Menu, GameState.State);
    }

    [Fact]
    public void GameStatesFreezeAndResumeTheNinja()
    {
        var host = Play();
        var pause = host.Scene.Canvas.transform.GetComponentInChildren<PauseMenu>().GetComponentInChildren<Button>();
        host.Run("tap");
        host.Run("wait 0.2");
        Assert.True(pause.gameObject.activeSelf);

        // The frozen height is taken right after the Pause press, so any motion during the next
        // 0.5 s would show.
        host.Run("press MainGame.SetGameState Pause");
        var frozen = Ninja(host).position;
        host.Run("wait 0.5");
        Assert.Equal(frozen.y, Ninja(host).position.y);
        Assert.False(pause.gameObject.activeSelf);

        host.Run("press MainGame.SetGameState Game");
        host.Run("wait 0.1");
        Assert.True(Ninja(host).position.y > frozen.y);

        host.Run("press MainGame.SetGameState Menu");
        Assert.Equal(-3.5f, Ninja(host).position.y);
        Assert.Equal(0f, Camera.main.transform.position.y);
    }

    [Fact]
    public void TapsJumpTurnAtWallsIdleOnGroundAndCutLongFalls()
    {
        var host = Play();
        host.Run("tap");
        host.Run("wait 0.3");
        Assert.True(Ninja(host).position.y > -3.5f);
        Assert.Equal("jump_fast", Skeleton(host).AnimationName);

        // Sixty waits of 0.02 s cover 1.2 s. The largest x must stay under 2.9, and the final x
        // must end at least 0.5 left of it, so the ninja turned back before 2.9.
        var rightmost = Enumerable.Range(0, 60).Max(i => { host.Run("wait 0.02"); return Ninja(host).position.x; });
        Assert.True(rightmost < 2.9f && Ninja(host).position.x < rightmost - 0.5f);
        Assert.Equal("idle_black", Skeleton(host).AnimationName);

        // At 10 units a floor, as Climb also uses, y 25 reads as floor 2. The floor label is the
        // last Text under the canvas.
        Ninja(host).position = new Vector3(0, 25, -5);
        host.Run("wait 0.04");
        Assert.Equal("Floor 2", host.Scene.Canvas.transform.GetComponentsInChildren<Text>().Last().text);
        Assert.Equal(Ninja(host).position.y, Camera.main.transform.position.y);
        Ninja(host).position = new Vector3(1.2f, 9, -5);
        // The loop stops once the ninja is below -1, or after 100 frames.
        for (int frame = 0; frame < 100 && Ninja(host).position.y >= -1; frame++)
            host.Run("wait 0.02");
        // Compared to one decimal.
        Assert.Equal(-.5f, host.Scene.Ninja.GetComponent<Rigidbody2D>().velocity.y, 1);
    }

    [Fact]
    public void TapFollowedByAFrameWithNoFixedStepStillJumps()
    {
        var host = Play();
        // Each frame advances half an Engine.Step, so the tap and the fixed step that acts on it
        // can fall in different frames. The upward speed shows the tap still led to a jump.
        Engine.Frame(Engine.Step / 2);
        Input.buttonDown = true;
        for (int frame = 0; frame < 3; frame++)
            Engine.Frame(Engine.Step / 2);

        Assert.True(host.Scene.Ninja.GetComponent<Rigidbody2D>().velocity.y > 0);
    }

    [Fact]
    public void FloorsAreBuiltAboveTheBestAndPlacedBesideThePlayer()
    {
        var host = Play();
        host.Run("tap");
        host.Run("wait 0.1");
        // Before any climb only one back wall is shown, at y 10. After reaching y 20, walls at 10,
        // 20 and 30 are shown, one floor beyond the player.
        Assert.Equal(new[] { 10f }, Shown(host, "WallBack").Select(t => t.position.y));

        Climb(host, 2);

        Assert.Equal(new[] { 10f, 20f, 30f }, Shown(host, "WallBack").Select(t => t.position.y).OrderBy(y => y));
    }

    [Fact]
    public void TrapKillsFreezesAndTheOthersSlideOut()
    {
        var host = Play();
        host.Run("tap");
        host.Run("wait 0.1");
        var spikes = Shown(host, "Spike").OrderBy(t => t.position.y).ToList();
        Transform killer = null;
        Traps.PlayerHasDied += t => killer = t;
        // side points away from the first spike's wall. The ninja sits 1.5 units off the spike for
        // a frame, then 0.4 units off, which must count as a hit.
        var side = spikes[0].position.x > 0 ? -1 : 1;
        Ninja(host).position = spikes[0].position + new Vector3(side * 1.5f, 0, 0);
        host.Run("wait 0.02");

        Ninja(host).position = spikes[0].position + new Vector3(side * 0.4f, 0, 0);
        host.Run("wait 0.5");

        Assert.Equal(GameStates.Die, GameState.State);
        Assert.Equal("ShowDieScreen", host.Scene.Screens["DieScreen"].lastPlayed.name);
        // The killing spike stays at the wall's x of 2.6, while at least one other spike has moved
        // beyond it.
        Assert.Equal(2.6f, System.Math.Abs(killer.position.x));
        Assert.Contains(spikes, t => System.Math.Abs(t.position.x) > 2.6f);
    }

    [Fact]
    public void ShurikenScoresAndLeaves()
    {
        // With seed 6 exactly one shuriken must be shown, or Single throws. Score is read while
        // the ninja is 1.5 units below it.
        Random.InitState(6);
        var host = Play();
        host.Run("tap");
        host.Run("wait 0.1");
        var shuriken = Shown(host, "Shuriken").Single();
        Ninja(host).position = shuriken.position + new Vector3(0, -1.5f, 0);
        host.Run("wait 0.02");
        var score = PlayerPrefs.GetInt("Score", 0);

        Ninja(host).position = shuriken.position;
        host.Run("wait 0.02");

        Assert.Equal(score + 1, PlayerPrefs.GetInt("Score", 0));
        Assert.False(shuriken.gameObject.activeSelf);
    }

    [Fact]
    public void ScoreFollowsBestFloorsAndIsKept()
    {
        var host = Play();
        Climb(host, 2);
        // Host replies quote texts, so matches include the quotes, and the status newline appears
        // as a backslash and n.
        Assert.Contains("\"2\"", host.Run("press MainGame.SetGameState Pause"));

        host.Run("press MenuNavigation.ShowMainMenu");

        Assert.Equal(2, PlayerPrefs.GetInt("BestFloor", 0));
        Assert.Contains("\"Highscore: 2 \\n Best floor: 2\"", host.Status());
    }

    [Fact]
    public void SkinsChangeThroughSmokeWrapBothWaysAndCancel()
    {
        var host = new Host();
        host.Run("press Ninja.BeginSkinChange");

        // Skin returns the animation alone while smoke plays, so this reply shows the change in
        // progress. From black, -1 gives red, and +1 then gives black and then white.
        Assert.Equal("smoke_black", Skin(host, "press Ninja.ChangeTheme -1"));
        Assert.Equal("idle_red red", Skin(host, "wait 0.5"));
        Assert.Equal("red", host.Scene.BackSkin.sprite.name);
        Assert.Equal("red", ThemeSkeleton().AnimationName);
        Skin(host, "press Ninja.ChangeTheme 1");
        Assert.Equal("idle_black black", Skin(host, "wait 0.5"));
        Skin(host, "press Ninja.ChangeTheme 1");
        Assert.Equal("idle_white white", Skin(host, "wait 0.5"));

        // Cancel brings back black, the theme the base class sets before each test.
        host.Run("press Ninja.CancelSkinChange");
        Assert.Equal("idle_black black", Skin(host, "wait 0.5"));
        Assert.Equal("black", host.Scene.BackSkin.sprite.name);
    }

    [Fact]
    public void RestartPutsTheNinjaBackAndHidesPoolFronts()
    {
        var host = Play();
        host.Run("tap");
        host.Run("press MainGame.SetGameState Pause");
        // A paused ninja holds still, so the position read after 0.3 s is where it stood at the
        // tap.
        host.Run("wait 0.3");
        var began = Ninja(host).position;
        host.Run("press MainGame.SetGameState Game");
        Climb(host, 2);
        Assert.Equal(3, Shown(host, "BigAxe").Count());

        host.Run("press Level.Restart");

        Assert.Equal(GameStates.Restart, GameState.State);
        // Compared through ToString, so only the two decimals of the stub's Vector3 format must
        // match.
        Assert.Equal(began.ToString(), Ninja(host).position.ToString());
        Assert.Equal(0f, Camera.main.transform.position.y);
        Assert.Equal("idle_black", Skeleton(host).AnimationName);
        Assert.Equal(2, Shown(host, "BigAxe").Count());
    }

    [Fact]
    public void SoundButtonSwapsItsIcon()
    {
        var host = new Host();
        host.Run("press MenuNavigation.ShowSettingsScreen");

        Assert.Contains("sound sound_off", host.Run("press SoundBtn.SwitchSound"));
        Assert.Contains("sound sound_on", host.Run("press SoundBtn.SwitchSound"));
    }

    [Fact]
    public void PointerShiftsLayersAgainstEachOther()
    {
        var host = Play();
        // The stub camera maps 100 pixels to a unit about x 360, so 540 lies 1.8 units right and
        // 1000 lies 6.4. The 0.3 shift at 6.4 is well under the roughly 0.55 that scaling 0.156 at
        // 1.8 would give.
        host.Run("point 540 640");
        Assert.Equal(0.156f, host.Scene.Layers[0].position.x, 3);
        Assert.Equal(-0.156f, host.Scene.Layers[2].position.x, 3);

        host.Run("point 1000 640");
        Assert.Equal(0.3f, host.Scene.Layers[0].position.x, 3);
    }

    [Fact]
    public void PipeSlidesDownAsThePlayerRises()
    {
        Random.InitState(4);
        var host = Play();
        host.Run("tap");
        host.Run("wait 0.1");
        var pipe = Shown(host, "PipeA").Concat(Shown(host, "PipeB")).First();
        var before = pipe.position.y;

        // Seed 4 must show a PipeA or PipeB. The ninja placed 1.2 right of it and 2 below must
        // lower it within one frame.
        Ninja(host).position = pipe.position + new Vector3(1.2f, -2, 0);
        host.Run("wait 0.02");

        Assert.True(pipe.position.y < before);
    }

    [Fact]
    public void ErrorsArePrintedAndTheRunGoesOn()
    {
        var host = new Host();
        host.Run("press MenuNavigation.ShowMainMenu");

        // Each bad input comes back as reply text. The next wait still answers, starting with the
        // Menu state.
        Assert.Equal("ArgumentException: Requested value 'Nope' was not found.", host.Run("press MainGame.SetGameState Nope"));
        Assert.Equal("unknown command: jump", host.Run("jump"));
        Assert.Equal("MenuNavigation has no public method Fly()", host.Run("press MenuNavigation.Fly"));
        Assert.StartsWith("Menu | ", host.Run("wait 0.1"));
    }

    static Host Play()
    {
        var host = new Host();
        host.Run("press MenuNavigation.ShowMainMenu");
        host.Run("press MenuNavigation.ShowGuiScreen");
        host.Run("press MainGame.SetGameState Game");
        return host;
    }

    /// <summary>
    /// Moves the ninja up a floor at a time, as a climb does.
    /// </summary>
    static void Climb(Host host, int floors)
    {
        for (int floor = 1; floor <= floors; floor++)
        {
            // Waits one 0.02 s frame per floor, so each height is seen before the next.
            Ninja(host).position = new Vector3(1.2f, floor * 10, -5);
            host.Run("wait 0.02");
        }
    }

    static Transform Ninja(Host host)
    {
        return host.Scene.Ninja.transform;
    }

    static SkeletonAnimation Skeleton(Host host)
    {
        return host.Scene.Ninja.transform.GetComponentInChildren<SkeletonAnimation>();
    }

    static SkeletonAnimation ThemeSkeleton()
    {
        return ((ThemeChanger)Object.FindObjectOfType(typeof(ThemeChanger))).GetComponentInChildren<SkeletonAnimation>();
    }

    static string Skin(Host host, string command)
    {
        host.Run(command);
        var skeleton = Skeleton(host);
        // Non-smoke replies join animation and skin with a space, as in idle_red red.
        return skeleton.AnimationName.StartsWith("smoke") ? skeleton.AnimationName : skeleton.AnimationName + " " + skeleton.skeleton.skin.name;
    }

    static Transform[] Shown(Host host, string name)
    {
        // Matches copies named with the (Clone) suffix in every layer and its children.
        return host.Scene.Layers.SelectMany(l => l.GetComponentsInChildren<Transform>()).Where(t => t.name == name + "(Clone)").ToArray();
    }
}
