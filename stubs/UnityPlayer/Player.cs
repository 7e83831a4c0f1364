// Stand-in for the Unity player: starts the scene's start script (OMain), runs frames at 30 a second and
// carries out typed commands, one a line: click, press, drag, type, select, key, wait, frames, screen, quit.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;

public class Player
{
    public const float FrameTime = 1f / 30f;
    // Frames run after each command that acts on the game, so its effects show.
    const int SettleFrames = 3;

    public GameObject StartObject { get; private set; }
    public bool Started => StartObject != null;
    public bool QuitRequested => PlayerLoop.QuitRequested;

    // Clears the scene, puts OMain on a new object and runs the first frame (Awake, then Start).
    public string Start()
    {
        PlayerLoop.Reset();
        StartObject = null;
        Type main = Type.GetType("OMain, Game");
        if (main == null) return "OMain is not in the Game assembly yet: nothing to start\n";
        GameObject go = new GameObject("Main");
        go.AddComponent(main);
        StartObject = go;
        RunFrames(1, false);
        return "started OMain\n";
    }

    // Carries out one command line and returns what it prints (the result; Main echoes the line first).
    public string Run(string commandLine)
    {
        string line = (commandLine ?? "").Trim();
        if (line.Length == 0 || line.StartsWith("#")) return "";
        int space = line.IndexOf(' ');
        string verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        string result;
        try { result = Do(verb, rest); }
        catch (Exception e) { result = "error: " + e; }
        return result.EndsWith("\n") ? result : result + "\n";
    }

    string Do(string verb, string rest)
    {
        switch (verb)
        {
            case "click": return Click(Unquote(rest));
            case "press": return Press(rest);
            case "drag":
            {
                // drag PATH [OVER]: a swipe that starts on PATH and passes over OVER (OnDragOver, OnDrop there).
                string path = TakePath(ref rest);
                GameObject go = GameObject.FindExisting(path);
                if (go == null) return "no such object: " + path;
                GameObject over = rest.Length > 0 ? GameObject.FindExisting(Unquote(rest)) : null;
                if (rest.Length > 0 && over == null) return "no such object: " + rest;
                if (!UICamera.Drag(go, new Vector2(0f, -100f), over)) return "cannot be touched: " + path;
                return Settle("ok");
            }
            case "type":
            {
                string path = TakePath(ref rest);
                GameObject go = GameObject.FindExisting(path);
                if (go == null) return "no such object: " + path;
                if (!UICamera.Type(go, rest)) return "no text field there or it cannot be touched: " + path;
                return Settle("ok");
            }
            case "select":
            {
                string path = TakePath(ref rest);
                GameObject go = GameObject.FindExisting(path);
                if (go == null) return "no such object: " + path;
                if (!UICamera.SelectItem(go, Unquote(rest))) return "no such item there: " + rest;
                return Settle("ok");
            }
            case "key":
                if (!Enum.TryParse(rest, true, out KeyCode key) || !Enum.IsDefined(typeof(KeyCode), key)) return "no such key: " + rest;
                Input.SetKeyDown(key);
                return Settle("ok");
            case "wait":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0) return "usage: wait SECONDS";
                RunFrames((int)Math.Round(seconds / FrameTime), true);
                return Ended("ok");
            case "frames":
                if (!int.TryParse(rest, out int n) || n < 0) return "usage: frames N";
                RunFrames(n, false);
                return Ended("ok");
            case "screen": return Screen(Unquote(rest));
            case "quit":
                Application.Quit();
                return "bye";
        }
        return "unknown command: " + verb + " (click, press, drag, type, select, key, wait, frames, screen, quit)";
    }

    // A tap through NGUI's UICamera; a path that names no object is taken as the caption of a GUI button.
    string Click(string path)
    {
        GameObject go = GameObject.FindExisting(path);
        if (go != null) return UICamera.Click(go) ? Settle("ok") : "cannot be touched: " + path;
        GUI.PressButton(path);
        RunFrames(1, false);
        if (!new List<string>(GUI.Drawn).Contains("[" + path + "]")) return "no such object: " + path;
        return Settle("ok (GUI button)");
    }

    // press PATH [SECONDS]: the finger goes down on the object, stays for SECONDS (1 by default) of frames
    // in real time, and comes up (which clicks, as NGUI does).
    string Press(string rest)
    {
        float seconds = 1f;
        int last = rest.LastIndexOf(' ');
        if (last > 0 && !rest.EndsWith("\"") && float.TryParse(rest.Substring(last + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float s))
        {
            seconds = Math.Max(0f, s);
            rest = rest.Substring(0, last).Trim();
        }
        string path = Unquote(rest);
        GameObject go = GameObject.FindExisting(path);
        if (go == null) return "no such object: " + path;
        if (!UICamera.Press(go, true)) return "cannot be touched: " + path;
        RunFrames((int)Math.Round(seconds / FrameTime), true);
        UICamera.Press(go, false);
        return Settle("ok");
    }

    // screen [PATH]: every active object under PATH (all roots when none) with what it shows.
    string Screen(string path)
    {
        var sb = new StringBuilder();
        if (path.Length > 0)
        {
            GameObject go = GameObject.FindExisting(path);
            if (go == null) return "no such object: " + path;
            Print(sb, go.transform, Parent(go.transform));
            return sb.ToString();
        }
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t.parent == null) Print(sb, t, "");
        var drawn = GUI.Drawn;
        if (drawn.Count > 0) sb.Append("GUI: ").Append(string.Join(" ", drawn)).Append('\n');
        return sb.Length == 0 ? "(nothing)" : sb.ToString();
    }

    static string Parent(Transform t)
    {
        string p = "";
        for (Transform up = t.parent; up != null; up = up.parent) p = up.name + (p.Length > 0 ? "/" + p : "");
        return p;
    }

    static void Print(StringBuilder sb, Transform t, string parentPath)
    {
        if (!t.gameObject.activeInHierarchy) return;
        string path = parentPath.Length > 0 ? parentPath + "/" + t.name : t.name;
        sb.Append(path);
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            if (c is Behaviour b && !b.enabled) continue;
            switch (c)
            {
                case UILabel l: sb.Append("  label=").Append(Quote(l.text)); break;
                case UISprite s: sb.Append("  sprite=").Append(s.spriteName); break;
                case UITexture x: sb.Append("  texture=").Append(x.mainTexture != null ? x.mainTexture.name : "(none)"); break;
                case UIInput i: sb.Append("  input=").Append(Quote(i.value)); break;
                case UIProgressBar p: sb.Append("  value=").Append(p.value.ToString("0.###", CultureInfo.InvariantCulture)); break;
                case UIPopupList pl: sb.Append("  selected=").Append(Quote(pl.value)); break;
            }
        }
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++) Print(sb, t.GetChild(i), path);
    }

    static string Quote(string s) => "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n") + "\"";

    static string Unquote(string s)
    {
        s = s.Trim();
        return s.Length >= 2 && s.StartsWith("\"") && s.EndsWith("\"") ? s.Substring(1, s.Length - 2) : s;
    }

    // Takes the first word (or "quoted words") off rest as a path.
    static string TakePath(ref string rest)
    {
        string path;
        int end;
        if (rest.StartsWith("\"") && (end = rest.IndexOf('"', 1)) > 0) { path = rest.Substring(1, end - 1); rest = rest.Substring(end + 1); }
        else { end = rest.IndexOf(' '); path = end < 0 ? rest : rest.Substring(0, end); rest = end < 0 ? "" : rest.Substring(end + 1); }
        rest = rest.Trim();
        return path;
    }

    string Settle(string result)
    {
        RunFrames(SettleFrames, false);
        return Ended(result);
    }

    static string Ended(string result) => PlayerLoop.QuitRequested ? result + "\nthe game quit" : result;

    // Runs n frames; in real time each frame takes at least 1/30 s, so replies from other threads can arrive.
    public void RunFrames(int n, bool realTime)
    {
        var clock = Stopwatch.StartNew();
        for (int i = 0; i < n && !PlayerLoop.QuitRequested; i++)
        {
            PlayerLoop.Frame(FrameTime);
            if (!realTime) continue;
            int due = (int)((i + 1) * FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (due > 0) Thread.Sleep(due);
        }
    }

    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        var player = new Player();
        Console.Write(player.Start());
        if (!player.Started) return 1;
        string line;
        while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            Console.Write(player.Run(line));
            Console.Out.Flush();
        }
        if (!PlayerLoop.QuitRequested) Application.Quit();
        return 0;
    }
}
