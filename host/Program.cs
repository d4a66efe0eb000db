// The host example: loads scene 0, runs the frame loop and feeds the user's commands (one a line from standard input).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Registers the scene builders, loads scene 0 and gives it one second of frames, then runs each
/// input line as a command and prints the echoed command and its reply.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Registration has to come first, so that build index 0 has a builder when LoadScene asks
        // for it.
        Scenes.Register();
        SceneManager.LoadScene(0);
        EngineHost.Run(1f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped and not echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            Console.WriteLine(HostCommands.Run(line));
            // The loop ends after quit's reply "bye" is printed, or at the end of input. In both
            // cases PlayerPrefs are saved afterwards.
            if (line == "quit") break;
        }
        PlayerPrefs.Save();
    }
}

public static class HostCommands
{
    /// <summary>
    /// The number of seconds of frames run after each input command, so the game can react before
    /// the reply is returned.
    /// </summary>
    const float Settle = 0.5f;

    // Runs one command and returns what it prints; input commands are followed by a short settle of frames.
    public static string Run(string line)
    {
        // Empty entries are dropped, so repeated spaces never make empty words. Click and type
        // take their path or text from the raw line through Rest, so those values may contain
        // spaces.
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        try
        {
            string reply;
            switch (words[0])
            {
                // screen, wait and quit return at once, without the settle time.
                case "screen": return Screen();
                // A missing argument throws IndexOutOfRangeException and a non-number throws
                // FormatException. Both are caught below and reported as a bad command.
                case "wait": EngineHost.Run(Number(words[1])); return "waited " + words[1] + " s";
                case "quit": return "bye";
                case "click": reply = Click(Rest(line, 1)); break;
                case "type": reply = Type(words[1], Rest(line, 2)); break;
                case "key":
                    // Key names are matched ignoring case, so "key space" gives KeyCode.Space. An
                    // unknown name throws ArgumentException, which is caught below.
                    var k = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                    // The key is down for one frame and up for the next.
                    Input.HostKeyDown(k); EngineHost.Frame(); Input.HostKeyUp(k); EngineHost.Frame();
                    reply = "key " + k; break;
                case "tap":
                    // A tap is one Began frame and one Ended frame at the same point, after which
                    // Touches clears all touches.
                    Touches(new[] { NewTouch(0, Number(words[1]), Number(words[2]), TouchPhase.Began) }, new[] { NewTouch(0, Number(words[1]), Number(words[2]), TouchPhase.Ended) });
                    reply = "tap " + words[1] + " " + words[2]; break;
                case "swipe":
                    Swipe(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])));
                    reply = "swipe"; break;
                case "hold2":
                    // The two fingers go down at (540, 360) and (740, 360). After the Began frame
                    // the Stationary set is left in place, so they stay held until release2 lifts
                    // both.
                    Input.HostSetTouches(NewTouch(0, 540, 360, TouchPhase.Began), NewTouch(1, 740, 360, TouchPhase.Began)); EngineHost.Frame();
                    Input.HostSetTouches(NewTouch(0, 540, 360, TouchPhase.Stationary), NewTouch(1, 740, 360, TouchPhase.Stationary));
                    reply = "two fingers down"; break;
                case "release2":
                    Touches(new[] { NewTouch(0, 540, 360, TouchPhase.Ended), NewTouch(1, 740, 360, TouchPhase.Ended) });
                    reply = "two fingers up"; break;
                default: return "unknown command: " + words[0] + " (screen, click, type, key, tap, swipe, hold2, release2, wait, quit)";
            }
            // Every input command that reaches this line is followed by Settle (0.5 s) of frames.
            EngineHost.Run(Settle);
            return reply;
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Only the three exception kinds above become this reply; any other exception
            // propagates to the caller.
            return "bad command: " + line;
        }
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same under any locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    static string Rest(string line, int skip)
    {
        string s = line.Trim();
        // Each pass drops one word and the spaces after it. For example, "type Name  Big Joe" with
        // skip 2 gives "Name  Big Joe" and then "Big Joe". Too few words throws
        // IndexOutOfRangeException, so the command is reported as a bad command.
        for (int i = 0; i < skip; i++) { int sp = s.IndexOf(' '); if (sp < 0) throw new IndexOutOfRangeException(); s = s.Substring(sp + 1).TrimStart(); }
        return s;
    }

    static Touch NewTouch(int finger, float x, float y, TouchPhase phase, Vector2 delta = default(Vector2))
    {
        // Each touch takes one engine frame as its deltaTime.
        return new Touch { fingerId = finger, position = new Vector2(x, y), phase = phase, deltaPosition = delta, deltaTime = EngineHost.FrameTime };
    }
    // Each set of touches for one frame, then none.
    static void Touches(params Touch[][] frames)
    {
        // Each set is held for exactly one engine frame. Then the touch list is emptied so that no
        // finger stays down.
        foreach (var f in frames) { Input.HostSetTouches(f); EngineHost.Frame(); }
        Input.HostSetTouches();
    }
    static void Swipe(Vector2 from, Vector2 to)
    {
        const int steps = 5;
        var frames = new List<Touch[]> { new[] { NewTouch(0, from.x, from.y, TouchPhase.Began) } };
        // The move is split into 5 equal steps. For example, from (100,200) to (600,200) the step
        // is (100,0), giving Moved frames at x = 200, 300, 400, 500, 600 and then Ended at 600: 7
        // frames in all.
        Vector2 step = (to - from) * (1f / steps), p = from;
        for (int i = 0; i < steps; i++) { p = p + step; frames.Add(new[] { NewTouch(0, p.x, p.y, TouchPhase.Moved, step) }); }
        frames.Add(new[] { NewTouch(0, to.x, to.y, TouchPhase.Ended) });
        Touches(frames.ToArray());
    }

    // A name repeated among its siblings (list items) gets its place among them: Item(Clone)[2].
    static string PathOf(Transform t)
    {
        // The path is built by recursing up to the root, whose path is just its name.
        if (t.parent == null) return t.name;
        int same = 0, index = 0;
        for (int i = 0; i < t.parent.childCount; i++)
        {
            Transform s = t.parent.GetChild(i);
            if (s.name != t.name) continue;
            // index counts the same-named siblings before t, starting at 0. A suffix is added only
            // when at least two siblings share the name.
            if (s == t) index = same;
            same++;
        }
        return PathOf(t.parent) + "/" + t.name + (same > 1 ? "[" + index + "]" : "");
    }

    static List<T> Active<T>() where T : Component
    {
        var l = new List<T>();
        // Without includeInactive, GetComponentsInChildren returns components on active objects
        // only.
        foreach (var root in EngineHost.Roots()) l.AddRange(root.GetComponentsInChildren<T>());
        return l;
    }
    // The components whose path is PATH or ends with "/PATH"; an error text unless exactly one.
    static T Pick<T>(string path, out string error) where T : Component
    {
        var found = new List<T>();
        foreach (var c in Active<T>())
        {
            string p = PathOf(c.transform);
            // A suffix match must start right after a slash, so "Ok" matches "Dialog/Ok" but not
            // "Dialog/BtnOk".
            if (p == path || p.EndsWith("/" + path)) found.Add(c);
        }
        // error is null exactly when one component matched. The ambiguous case lists every full
        // path so the caller can pick a longer one.
        error = found.Count == 1 ? null : found.Count == 0 ? "no active " + typeof(T).Name + " at " + path
            : "ambiguous " + path + ": " + string.Join(", ", found.ConvertAll(c => PathOf(c.transform)));
        return found.Count == 1 ? found[0] : null;
    }

    static string Click(string path)
    {
        string error;
        Button b = Pick<Button>(path, out error);
        if (b == null) return error;
        // The interactable check keeps the host from clicking a button the user could not press.
        if (!b.IsInteractable()) return "not interactable: " + PathOf(b.transform);
        // The click is sent straight to the button with fresh pointer data for the current
        // EventSystem. No raycast is made, so overlapping UI does not matter.
        b.OnPointerClick(new PointerEventData(EventSystem.current));
        return "clicked " + PathOf(b.transform);
    }

    static string Type(string path, string text)
    {
        string error;
        InputField f = Pick<InputField>(path, out error);
        if (f == null) return error;
        // The text is set and then onEndEdit is invoked, as a user finishing an edit would trigger
        // it. The reply echoes the text read back from the field.
        f.text = text;
        f.onEndEdit.Invoke(f.text);
        return "typed \"" + f.text + "\" into " + PathOf(f.transform);
    }

    // What shows: active Texts and Buttons, grouped by the dialog they are under (the topmost canvas's child, else the root's child).
    public static string Screen()
    {
        // groups keeps the dialogs in first-seen order; lines holds each dialog's output by its
        // path.
        var groups = new List<string>();
        var lines = new Dictionary<string, StringBuilder>();
        foreach (var root in EngineHost.Roots())
            foreach (var c in root.GetComponentsInChildren<Component>())
            {
                if (!(c is Text) && !(c is Button)) continue;
                Transform top = null, child = c.transform;
                // Walking up from the component, top ends as the highest ancestor whose parent has
                // a Canvas, and child ends as the root's direct child. On a root object the loop
                // does not run, so the root itself becomes the group.
                for (Transform t = c.transform; t.parent != null; t = t.parent)
                {
                    if (t.parent.GetComponents<Canvas>().Length > 0) top = t;
                    child = t;
                }
                top = top ?? child;
                // rel is the component's path below its group, cutting the group path and its
                // slash. When the component sits on the group object itself, rel is just that
                // object's name.
                string key = PathOf(top), rel = c.transform == top ? top.name : PathOf(c.transform).Substring(key.Length + 1);
                if (!lines.ContainsKey(key)) { groups.Add(key); lines[key] = new StringBuilder(); }
                // Newlines in a Text are escaped so that each Text takes one output line.
                if (c is Text) lines[key].AppendLine("  " + rel + ": \"" + ((Text)c).text.Replace("\n", "\\n") + "\"");
                else lines[key].AppendLine("  [" + rel + "]" + (((Button)c).IsInteractable() ? "" : " (not interactable)"));
            }
        var sb = new StringBuilder();
        foreach (var k in groups) sb.Append("== ").AppendLine(k).Append(lines[k]);
        // With nothing collected the result is "(nothing shows)"; otherwise the trailing newline
        // is trimmed.
        return sb.Length == 0 ? "(nothing shows)" : sb.ToString().TrimEnd();
    }
}
