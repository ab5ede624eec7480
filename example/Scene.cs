// The engine's part, standing in for the scene that Unity loads: builds in code the objects,
// components and serialized fields that the game's scripts imply, on the stand-in engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in its constructor: camera, ground and walls, the inactive Game with its layers
/// and prefabs, the ninja, theme and skin objects, and the canvas screens. Last, it hands
/// MenuNavigation the screens' animations. The public fields are what Host reads for Status.
/// </summary>
public class Scene
{
    public static readonly string[] Skins = { "black", "white", "red" };

    public readonly GameObject Ninja;
    public readonly GameObject Game;
    public readonly GameObject Canvas;
    public readonly Transform[] Layers;
    public readonly Dictionary<string, Animation> Screens = new Dictionary<string, Animation>();
    public readonly Image SoundIcon;
    public readonly Image CharSelectSkin;
    public readonly SpriteRenderer BackSkin;

    public Scene()
    {
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -21);
        camera.AddComponent<Camera>();
        camera.AddComponent<PlayerTracker>();

        // Ground spans x -5 to 5 and y -5.5 to -4.5, so its top face is at y -4.5.
        Box(new GameObject("Ground"), new Vector3(0, -5, 0), new Vector2(10, 1));
        // Each wall is 10010 tall centred at y 5000, spanning y -5 to 10005. At x ±3.2 and 0.6
        // wide, their inner faces sit at x ±2.9.
        Box(new GameObject("LeftWall"), new Vector3(-3.2f, 5000, 0), new Vector2(0.6f, 10010)).gameObject.AddComponent<Border>();
        Box(new GameObject("RightWall"), new Vector3(3.2f, 5000, 0), new Vector2(0.6f, 10010)).gameObject.AddComponent<Border>();

        Game = new GameObject("Game");
        // Game is made inactive before its components are added, so Level, MainGame, PlayerAccount
        // and the layers get no Awake, Start or Update until something activates it.
        Game.SetActive(false);
        var level = Game.AddComponent<Level>();
        Game.AddComponent<MainGame>();
        var account = Game.AddComponent<PlayerAccount>();
        // Layers sit at local z 1, 0 and -1 under Game, and only the first and last get Parallax.
        Layers = new[] { Child(Game, "Background", 1f), Child(Game, "Middleground", 0f), Child(Game, "Foreground", -1f) };
        Layers[0].gameObject.AddComponent<Parallax>();
        Layers[2].gameObject.AddComponent<Parallax>();
        Set(level, "background", Layers[0]);
        Set(level, "middleground", Layers[1]);
        Set(level, "foreground", Layers[2]);
        Prefabs(level);

        // Eight animations: idle_ and smoke_ for each of the three skins, plus jump_fast and
        // fall_fast.
        var skinAnimations = Skins.SelectMany(s => new[] { "idle_" + s, "smoke_" + s }).Concat(new[] { "jump_fast", "fall_fast" });
        Ninja = new GameObject("Ninja");
        // With a 1.2 tall box, the ninja's bottom starts at y -4.1, 0.4 above the ground's top, so
        // the first fixed steps drop it onto the ground.
        Ninja.transform.position = new Vector3(0, -3.5f, -5);
        Ninja.AddComponent<Rigidbody2D>();
        Box(Ninja, Ninja.transform.position, new Vector2(0.6f, 1.2f));
        Ninja.AddComponent<NinjaController>();
        Ninja.AddComponent<Ninja>();
        var floorTitle = Ninja.AddComponent<FloorTitle>();
        // The ninja's skeleton knows skin default plus the three colours, times every animation at
        // 0.5 s and starts on black.
        Skeleton(Child(Ninja, "Skeleton", 0f), new[] { "default" }.Concat(Skins), skinAnimations, 0.5f, "black");

        var theme = new GameObject("Theme");
        theme.AddComponent<ThemeChanger>();
        // The theme's skeleton reuses the skin names as its animation names, each 2 s long, and
        // starts on skin default.
        Skeleton(Child(theme, "Skeleton", 0f), new[] { "default" }, Skins, 2f, "default");
        var back = new GameObject("Back");
        // SkinLines builds new sprites on each call, so Back and the CharSelect preview hold
        // separate lists with equal names.
        Set(back.AddComponent<SkinChanger>(), "skins", SkinLines());
        BackSkin = Child(back, "Sprite", 0f).gameObject.AddComponent<SpriteRenderer>();

        Canvas = new GameObject("Canvas");
        var menu = Canvas.AddComponent<MenuNavigation>();
        Set(menu, "Game", Game.transform);

        var login = Screen("LoginScreen", "ShowLoginScreen");
        Label(login, "Tap", "tap").gameObject.AddComponent<FlickedText>();
        Buttons(login, "Start");

        var mainMenu = Screen("MainMenuScreen", "ShowMainMenu", "SwipMainMenu", "ShowBackgrounded");
        Buttons(mainMenu, "Play", "Skins", "Settings", "Languages");
        var scoreText = Label(mainMenu, "Score", "").gameObject.AddComponent<ScoreText>();
        Set(scoreText, "account", account);
        Set(scoreText, "text", scoreText.GetComponent<Text>());

        var charSelect = Screen("CharSelect", "ShowCharSelect");
        Buttons(charSelect, "Left", "Right", "Apply", "Cancel");
        CharSelectSkin = Child(charSelect.gameObject, "Preview", 0f).gameObject.AddComponent<Image>();
        Set(CharSelectSkin.gameObject.AddComponent<SkinChanger>(), "skins", SkinLines());

        Buttons(Screen("LangListScreen", "ShowLangList"), "English", "Back");

        var gui = Screen("GuiScreen", "ShowGuiScreen");
        var uiUpdates = Label(gui, "Score", "").gameObject.AddComponent<UIUpdates>();
        Set(uiUpdates, "account", account);
        Set(uiUpdates, "ScoreText", uiUpdates.GetComponent<Text>());
        Set(floorTitle, "textField", Label(gui, "Floor", ""));
        // PauseMenu goes on the GuiScreen object, with its menu field pointing at the Pause
        // button's object.
        Set(gui.gameObject.AddComponent<PauseMenu>(), "menu", Buttons(gui, "Pause")[0].gameObject);

        Buttons(Screen("PauseScreen", "ShowPauseScreen"), "Resume", "Menu");
        Buttons(Screen("DieScreen", "ShowDieScreen"), "Restart", "Menu");

        var settings = Screen("SettingsScreen", "ShowSettingsScreen", "DownSettingsScreen");
        var sound = Buttons(settings, "Sound")[0];
        // The Image is added to the Sound button's own object, so SoundIcon and SoundBtn share it.
        SoundIcon = sound.gameObject.AddComponent<Image>();
        var soundBtn = sound.gameObject.AddComponent<SoundBtn>();
        Set(soundBtn, "spriteOn", new Sprite { name = "sound_on" });
        Set(soundBtn, "spriteOff", new Sprite { name = "sound_off" });
        // The starting sprite is a separate instance from spriteOn that only shares its name.
        SoundIcon.sprite = new Sprite { name = "sound_on" };

        // This is set last so the array holds every screen made above. A screen added after this
        // line would not reach MenuNavigation.
        Set(menu, "animations", Screens.Values.ToArray());
    }

    void Prefabs(Level level)
    {
        // Field names are the object name plus "Prefab", e.g. "ScarA" fills ScarAPrefab.
        foreach (var name in new[] { "WallBack", "FloorCap", "HallInWall", "Collector", "SpiderWeb", "ScarA", "ScarB" })
            Set(level, name + "Prefab", Prefab(name));

        // Here the field and object names differ: WoodPlankPrefab gets an object named
        // WoodPlanksFG.
        Set(level, "WoodPlankPrefab", Prefab("WoodPlanksFG"));

        foreach (var name in new[] { "PipeA", "PipeB" })
        {
            var pipe = Prefab(name);
            pipe.AddComponent<Pipeing>();
            Set(level, name + "Prefab", pipe);
        }

        var spike = Prefab("Spike");
        spike.AddComponent<Spikes>();
        // The renderer bounds match the 0.4 by 0.5 blade box.
        Blade(spike, new Vector2(0.4f, 0.5f)).AddComponent<SpriteRenderer>().bounds = new Bounds(new Vector3(), new Vector3(0.4f, 0.5f, 0));
        Set(level, "SpikePrefab", spike);

        var axe = Prefab("BigAxe");
        Blade(axe, new Vector2(1, 0.5f));
        Set(level, "BigAxePrefab", axe);

        var saw = Prefab("CircularSaw");
        saw.AddComponent<Saws>().Roller = true;
        Blade(saw, new Vector2(0.8f, 0.8f)).AddComponent<MeshRenderer>().bounds = new Bounds(new Vector3(), new Vector3(0.8f, 0.8f, 0));
        Set(level, "CircularSawPrefab", saw);

        var shuriken = Prefab("Shuriken");
        shuriken.AddComponent<Shurikens>();
        // A trigger box never pushes bodies out and sends OnTriggerEnter2D instead of
        // OnCollisionEnter2D.
        Box(shuriken, new Vector3(), new Vector2(0.5f, 0.5f)).isTrigger = true;
        Set(level, "ShurikenPrefab", shuriken);
    }

    GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // An inactive prefab is never woken or updated, and FindObjectOfType skips it. Clones copy
        // that inactive flag.
        prefab.SetActive(false);
        return prefab;
    }

    GameObject Blade(GameObject trap, Vector2 size)
    {
        var blade = Child(trap, "Blade", 0f).gameObject;
        // Box also moves the blade to the trap's world position, the origin where Prefab leaves
        // it.
        Box(blade, trap.transform.position, size);
        blade.AddComponent<Traps>();
        return blade;
    }

    static BoxCollider2D Box(GameObject owner, Vector3 position, Vector2 size)
    {
        owner.transform.position = position;
        var box = owner.AddComponent<BoxCollider2D>();
        box.size = size;
        return box;
    }

    static Transform Child(GameObject parent, string name, float z)
    {
        var child = new GameObject(name).transform;
        child.SetParent(parent.transform);
        // Parenting goes first because SetParent keeps the world position. The local z set
        // afterwards places the child relative to its parent.
        child.localPosition = new Vector3(0, 0, z);
        return child;
    }

    static void Skeleton(Transform owner, IEnumerable<string> skins, IEnumerable<string> animations, float duration, string firstSkin)
    {
        var skeleton = owner.gameObject.AddComponent<SkeletonAnimation>();
        skeleton.skeletonDataAsset = new SkeletonDataAsset(skins, animations.ToDictionary(a => a, a => duration));
        skeleton.initialSkinName = firstSkin;
    }

    static SkinLine[] SkinLines()
    {
        return Skins.Select(s => new SkinLine { name = s, sprite = new Sprite { name = s } }).ToArray();
    }

    Transform Screen(string name, params string[] clips)
    {
        var screen = Child(Canvas, name, 0f);
        // Each screen starts inactive, so its texts and buttons are absent from Status until it is
        // activated.
        screen.gameObject.SetActive(false);
        var animation = screen.gameObject.AddComponent<Animation>();

        foreach (var clip in clips)
            animation.AddClip(new AnimationClip { length = 0.5f }, clip);

        // Dictionary.Add throws on a repeated screen name.
        Screens.Add(name, animation);
        return screen;
    }

    static Text Label(Transform screen, string name, string text)
    {
        var label = Child(screen.gameObject, name, 0f).gameObject.AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button[] Buttons(Transform screen, params string[] names)
    {
        return names.Select(n => Child(screen.gameObject, n, 0f).gameObject.AddComponent<Button>()).ToArray();
    }

    /// <summary>
    /// Sets a serialized field by name, private ones included, as scene loading does.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // Only fields declared on the target's own type, or public ones it inherits, are found. A
        // misspelled name makes GetField return null and SetValue throw a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
