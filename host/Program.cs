// The host: does the engine's part of running the game here. It loads build index 0, reads one
// command a line (a tap, wait S, key NAME, scene N, quit) and prints what each one changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// A simulated frame is 1/30 s, so "wait 0.5" runs 15 frames and "wait 0.04" rounds 1.2 down to
    /// 1.
    /// </summary>
    const float frame = 1f / 30;
    /// <summary>
    /// This first baseline is taken before any scene exists, so it holds only timeScale.
    /// </summary>
    static Dictionary<string, string> scene = SceneState();
    /// <summary>
    /// Reading it loads Utilsss.ins from the saved file, so only later changes print.
    /// </summary>
    static Dictionary<string, string> progress = ProgressState();

    public static void Main()
    {
        // What the old scene changed is printed before it goes; the new one's objects start as the
        // baseline, so that only what the game changes is printed.
        Engine.SceneBuilder = index => { Report(); Scenes.Build(index); scene = SceneState(); };
        Engine.Load(0);
        Report();
        string line;
        // Ends on Application.Quit, end of input or "quit"; every other line, even a blank one, is
        // followed by a Report.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) Run(words);
            Report();
        }
    }

    public static void Run(params string[] words)
    {
        float number = 0;
        // Needs exactly two words and an invariant-culture number, so "wait 0,5" falls to the
        // method lookup and is reported unknown.
        bool numbered = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (words[0] == "wait" && numbered)
        {
            for (int i = 0; i < Math.Round(number / frame) && !Engine.QuitRequested; i++) Engine.Frame(frame);
        }
        else if (words[0] == "key" && words.Length == 2)
        {
            // The key is held for one frame only, so Input.GetKey sees it in just that frame.
            Engine.HeldKeys.Add(words[1]);
            Engine.Frame(frame);
            Engine.HeldKeys.Remove(words[1]);
        }
        else if (words[0] == "scene" && numbered)
        {
            // The cast truncates "scene 2.7" to index 2, and the load runs at once rather than at
            // a frame's end.
            Engine.Load((int)number);
        }
        else
        {
            // Only public instance methods declared on the controller's own class qualify; with no
            // controller the lookup is null.
            var tap = Scenes.Controller?.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (tap == null || tap.GetParameters().Length > 0 || words.Length > 1) Console.WriteLine("unknown command: " + string.Join(" ", words));
            else
            {
                // Pending Starts run first, as Unity runs them before handling a tap.
                Engine.StartScripts();
                // Exceptions thrown inside the tap arrive wrapped; the inner message prints and
                // the loop goes on.
                try { tap.Invoke(Scenes.Controller, null); }
                catch (TargetInvocationException error) { Console.WriteLine("error: " + error.InnerException.Message); }
            }
        }
    }

    /// <summary>Prints the log of ads, URLs, sounds and loads, then each changed state.</summary>
    static void Report()
    {
        foreach (var entry in Engine.Log) Console.WriteLine(entry);
        Engine.Log.Clear();
        Changes(ref scene, SceneState());
        Changes(ref progress, ProgressState());
    }

    static void Changes(ref Dictionary<string, string> before, Dictionary<string, string> now)
    {
        // Only new or changed keys print; a key that disappears, such as an object gone with its
        // scene, prints nothing.
        foreach (var entry in now)
            if (!before.TryGetValue(entry.Key, out var old) || old != entry.Value) Console.WriteLine($"{entry.Key}: {entry.Value}");
        before = now;
    }

    static Dictionary<string, string> SceneState()
    {
        var state = new Dictionary<string, string> { ["timeScale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture) };
        foreach (var item in Engine.Objects)
        {
            var name = item.name;
            // Keys are object names, so objects sharing a name share entries and the later one
            // wins.
            state[name] = item.activeSelf ? "shown" : "hidden";
            foreach (var text in item.GetComponents<Text>()) state[name + " text"] = text.text;
            foreach (var slider in item.GetComponents<Slider>()) state[name + " value"] = slider.value.ToString("F2", CultureInfo.InvariantCulture);
            foreach (var renderer in item.GetComponents<MeshRenderer>())
                state[name + " textures"] = string.Join(", ", renderer.materials.Select(m => m.mainTexture?.name ?? "-"));
            foreach (var camera in item.GetComponents<MMCarCam>()) state[name + " distance"] = camera.distance.ToString(CultureInfo.InvariantCulture);
            foreach (var car in item.GetComponents<RCCCarControllerV2>()) state[name + " maxspeed"] = car.maxspeed.ToString(CultureInfo.InvariantCulture);
            foreach (var body in item.GetComponents<Rigidbody>())
            {
                state[name + " position"] = item.transform.position.ToString();
                state[name + " velocity"] = body.velocity.ToString();
            }
            if (item.GetComponent<Rigidbody>() != null || item.GetComponent<taxiRotMainmenu>() != null)
                state[name + " facing"] = item.transform.forward.ToString();
        }
        return state;
    }

    /// <summary>
    /// Each public instance field becomes a key such as "Utilsss.ins.total_Diamonds".
    /// </summary>
    static Dictionary<string, string> ProgressState() =>
        typeof(Utilsss).GetFields(BindingFlags.Public | BindingFlags.Instance)
            .ToDictionary(f => "Utilsss.ins." + f.Name, f => Convert.ToString(f.GetValue(Utilsss.ins), CultureInfo.InvariantCulture));
}
