// The engine's part, standing in for Unity's player: runs frames of the scene and turns typed
// commands into taps, pointer moves and button clicks, then tells what a player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns one Scene and changes it only through engine frames and input fields, so each command's
/// effect is read back by Status.
/// </summary>
public class Host
{
    public readonly Scene Scene = new Scene();

    public Host()
    {
        // One frame here wakes and starts the components on active objects before Main prints the
        // first Status.
        Engine.Frame();
    }

    /// <summary>
    /// wait S, tap, point X Y, press Type.Method [argument]. Returns the line to print: what came
    /// out, or why the command did nothing.
    /// </summary>
    public string Run(string command)
    {
        // Extra spaces are dropped. An empty command leaves words empty, so words[0] throws
        // IndexOutOfRangeException and the answer is "cannot read".
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);

        try
        {
            switch (words[0])
            {
                case "wait":
                    // Seconds become whole frames of Engine.Step: wait 1 runs 50 frames, wait 0.5
                    // runs 25, and zero or less runs none.
                    for (var frames = Math.Round(Number(words[1]) / Engine.Step); frames > 0; frames--)
                        Engine.Frame();
                    break;
                case "tap":
                    // Frame resets buttonDown after Update, so a tap lasts exactly one frame.
                    Input.buttonDown = true;
                    Engine.Frame();
                    break;
                case "point":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    Engine.Frame();
                    break;
                case "press":
                    var failure = Press(words[1], words.Length > 2 ? words[2] : null);
                    if (failure != null)
                        return failure;
                    Engine.Frame();
                    break;
                default:
                    return "unknown command: " + command;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            return "cannot read: " + command;
        }

        return Status();
    }

    /// <summary>
    /// Calls a public method on the first active component of that type, as a button's click does.
    /// </summary>
    string Press(string call, string argument)
    {
        var names = call.Split('.');
        var type = typeof(Level).Assembly.GetType(names[0]);
        var target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);

        if (target == null)
            return "no active " + names[0];

        // The type is the first dotted part and the method the last, so "A.B.C" calls C on A. The
        // first public method with that name is used whose parameter count, zero or one, matches
        // whether an argument was given.
        var method = type.GetMethods().FirstOrDefault(m => m.Name == names.Last() && m.GetParameters().Length == (argument == null ? 0 : 1));

        if (method == null)
            return names[0] + " has no public method " + names.Last() + (argument == null ? "()" : "(argument)");

        try
        {
            // Without an argument the array is empty. Otherwise the text is converted with
            // invariant culture, and a FormatException from that conversion reaches Run's catch as
            // "cannot read".
            method.Invoke(target, method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        }
        catch (TargetInvocationException e)
        {
            return e.InnerException.GetType().Name + ": " + e.InnerException.Message;
        }

        return null;
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    public string Status()
    {
        var ninja = Scene.Ninja.transform.GetComponentInChildren<SkeletonAnimation>();
        var texts = Scene.Canvas.transform.GetComponentsInChildren<Text>()
            .Select(t => "\"" + t.text.Replace("\n", "\\n") + "\"" + (((Color32)t.color).a < 255 ? " a=" + ((Color32)t.color).a : ""));
        var screens = Scene.Screens.Where(s => s.Value.lastPlayed != null)
            .Select(s => s.Key + " " + s.Value.lastPlayed.name + (s.Value.lastPlayed.speed < 0 ? " backward" : " forward"));
        // Counts the active direct children of the three layers by name with "(Clone)" removed, so
        // two Spike clones read "Spike 2". Nothing is listed while Game is inactive.
        var shown = Scene.Layers.SelectMany(l => l.GetComponentsInChildren<Transform>().Where(t => t.parent == l))
            .GroupBy(t => t.name.Replace("(Clone)", "")).Select(g => g.Key + " " + g.Count());

        return string.Join(" | ", GameState.State.ToString(),
            "ninja " + Scene.Ninja.transform.position + " " + ninja.AnimationName + " " + ninja.skeleton.skin.name,
            "texts " + string.Join(", ", texts),
            "screens " + string.Join(", ", screens),
            "sound " + Name(Scene.SoundIcon.sprite) + ", skin " + Name(Scene.BackSkin.sprite) + " " + Name(Scene.CharSelectSkin.sprite),
            "shown " + string.Join(", ", shown));
    }

    static string Name(Sprite sprite)
    {
        return sprite == null ? "-" : sprite.name;
    }
}
