// Does the Unity player's part outside Unity: builds the scene the game's Unity scene held,
// runs the stand-in's player loop, plays one typed command a line and prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Holds the behaviours that the "button TYPE.METHOD" command searches by type name. When
    /// several match, the first one added is used.
    /// </summary>
    static readonly List<MonoBehaviour> buttons = new List<MonoBehaviour>();

    public static int Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("Canvas").AddComponent<Canvas>();
        new GameObject("start").AddComponent<start_sc>();
        // the test scenes' behaviours, whose UI buttons `button TYPE.METHOD` presses
        var test_scene = new GameObject("test_scene");
        buttons.Add(test_scene.AddComponent<testse>());
        buttons.Add(test_scene.AddComponent<test_button>());
        buttons.Add(test_scene.AddComponent<test_buttn_2>());
        buttons.Add(test_scene.AddComponent<test_prin>());

        // 0.5 s is 30 frames of 1/60 s. They let Start and the first coroutines run before the
        // opening screen is printed.
        EngineLoop.Run(0.5f);
        Print();
        string line;
        // Stops at end of input or once Application.Quit has set quit.
        while (!EngineLoop.quit && (line = Console.ReadLine()) != null)
        {
            string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped without running any frames.
            if (a.Length == 0 || a[0].StartsWith("#")) continue;
            try { Play(a); }
            catch (Exception e) { Console.WriteLine("? " + line + " (" + e.Message + ")"); continue; }
            if (EngineLoop.quit) break;
            EngineLoop.Run(0.5f);
            Print();
        }
        return 0;
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same whatever the machine's locale is.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Play(string[] a)
    {
        switch (a[0])
        {
            case "key":
            case "hold":
                // "key" leaves the key in held_keys for exactly one Frame. "hold UpArrow 1" keeps
                // it there for 1 s, which is 60 frames. Either way it is removed afterwards.
                KeyCode k = Enum.Parse<KeyCode>(a[1]);
                Input.held_keys.Add(k);
                if (a[0] == "key") EngineLoop.Frame(); else EngineLoop.Run(F(a[2]));
                Input.held_keys.Remove(k);
                break;
            case "click":
            case "rclick":
                // Button 0 is the left mouse button and 1 the right, the numbers key_get passes to
                // GetMouseButtonDown.
                int b = a[0] == "click" ? 0 : 1;
                Input.mousePosition = new Vector3(F(a[1]), F(a[2]), 0);
                Input.held_buttons.Add(b);
                EngineLoop.Frame();
                Input.held_buttons.Remove(b);
                break;
            case "move":
                // Moves the mouse without running a frame; the Run after the command makes the
                // move visible.
                Input.mousePosition = new Vector3(F(a[1]), F(a[2]), 0);
                break;
            case "wheel":
                // Frame clears mouseScrollDelta at its end, so the wheel counts for this one frame
                // only.
                Input.mouseScrollDelta = new Vector2(0, F(a[1]));
                EngineLoop.Frame();
                break;
            case "slider":
                // Takes the first Slider on any live object and throws if there is none.
                var slider = Components<Slider>().FirstOrDefault();
                if (slider == null) throw new Exception("no slider on screen");
                slider.value = F(a[1]);
                break;
            case "wait":
                EngineLoop.Run(F(a[1]));
                break;
            case "button":
                string[] tm = a[1].Split('.');
                // An unknown type name makes First throw and an unknown method name leaves method
                // null. Main reports either case as a failed command.
                MonoBehaviour owner = buttons.First(m => m.GetType().Name == tm[0]);
                MethodInfo method = owner.GetType().GetMethod(tm[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                // Static methods are invoked with no target and no arguments are passed. A
                // returned IEnumerator is started as a coroutine on the owner so that EngineLoop
                // steps it.
                object r = method.Invoke(method.IsStatic ? null : owner, null);
                if (r is IEnumerator) owner.StartCoroutine((IEnumerator)r);
                break;
            default:
                throw new Exception("unknown command");
        }
    }

    static IEnumerable<T> Components<T>() where T : Component
    {
        foreach (GameObject o in EngineLoop.live_objects())
            foreach (T c in o.GetComponents<T>())
                yield return c;
    }

    /// <summary>
    /// Climbs to the nearest Canvas and returns its sortingOrder, or 0 when no ancestor has a
    /// Canvas.
    /// </summary>
    static int CanvasLayer(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            Canvas c = t.gameObject.GetComponents<Canvas>().FirstOrDefault();
            if (c != null) return c.sortingOrder;
        }
        return 0;
    }

    static string Col(Color c)
    {
        // For example, red 1, green 0.5, blue 0 and alpha 1 print as "1,0.5,0 alpha 1".
        return string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##},{2:0.##} alpha {3:0.##}", c.r, c.g, c.b, c.a);
    }

    /// <summary>The screen: every live text, picture and playing sound, by layer.</summary>
    public static void Print()
    {
        // Each row is keyed by its layer. Texts with alpha 0 and renderers without a sprite are
        // left out. Sounds get int.MaxValue so they print last, and OrderBy is stable, so rows on
        // the same layer keep the order texts, sprites, images.
        var rows = new List<KeyValuePair<int, string>>();
        foreach (Text t in Components<Text>())
            if (t.color.a > 0)
                rows.Add(new KeyValuePair<int, string>(CanvasLayer(t.transform), string.Format("text {0} [{1}]: {2}", PicName(t.transform), CanvasLayer(t.transform), (t.text ?? "").Replace("\n", "\\n"))));
        foreach (SpriteRenderer s in Components<SpriteRenderer>())
            if (s.sprite != null)
                rows.Add(new KeyValuePair<int, string>(s.sortingOrder, string.Format("pic {0} {1} [{2}] {3} at {4}", PicName(s.transform), s.sprite.path, s.sortingOrder, Col(s.color), Pos(s.transform))));
        foreach (Image i in Components<Image>())
            if (i.sprite != null)
                rows.Add(new KeyValuePair<int, string>(CanvasLayer(i.transform), string.Format("pic {0} {1} [{2}] {3} at {4}", PicName(i.transform), i.sprite.path, CanvasLayer(i.transform), Col(i.color), Pos(i.transform))));
        foreach (AudioSource s in Components<AudioSource>())
            if (s.isPlaying && s.clip != null)
                rows.Add(new KeyValuePair<int, string>(int.MaxValue, string.Format(CultureInfo.InvariantCulture, "sound {0} {1} volume {2:0.##}", PicName(s.transform), s.clip.path, s.volume)));
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "== time {0:0.00}", Time.time));
        foreach (var r in rows.OrderBy(r => r.Key)) Console.WriteLine(r.Value);
        Console.Out.Flush();
    }

    static string Pos(Transform t)
    {
        // Rounds to whole units, so 12.6,3.2 prints as "13,3".
        return string.Format(CultureInfo.InvariantCulture, "{0:0},{1:0}", t.position.x, t.position.y);
    }

    // a picture's own name is its top object's, as the game registers it
    static string PicName(Transform t)
    {
        while (t.parent != null && t.parent.gameObject.name != "Canvas") t = t.parent;
        // An object under Canvas → "panel" → "label" prints as "panel"; an object outside any
        // Canvas climbs to its root.
        return t.gameObject.name;
    }
}
