// The typed commands of the example: what a player's finger, keyboard and eyes do on the device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One command a line: click NAME, key KEY, swipe DX DY, wait SECONDS, look, net on|off, quit.
/// Between commands the game stands still; click, key, swipe and wait run frames.
/// </summary>
public static class Commands
{
    public const string Usage = "commands: click NAME | key Up|Down|Left|Right (or W S A D) | swipe DX DY | wait SECONDS | look | net on|off | quit";

    static readonly string[] Facings = { "N", "E", "S", "W" };

    /// <summary>Runs one command line and returns what was printed meanwhile (it also goes to Host.Output).</summary>
    public static string Run(string line)
    {
        var printed = new StringBuilder();
        Action<string> output = Host.Output;
        Host.Output = text =>
        {
            printed.Append(text).Append('\n');
            output(text);
        };
        try
        {
            Execute((line ?? "").Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        finally
        {
            Host.Output = output;
        }
        return printed.ToString();
    }

    static void Execute(string[] words)
    {
        if (words.Length == 0 || words[0] == "quit") return;
        string argument = words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : "";
        switch (words[0])
        {
            case "click":
                Click(argument);
                return;
            case "key":
                Key(argument);
                return;
            case "swipe":
                if (words.Length == 3 && TryNumber(words[1], out float dx) && TryNumber(words[2], out float dy)) Swipe(dx, dy);
                else Host.Output("usage: swipe DX DY (pixels; 0 0 is a tap)");
                return;
            case "wait":
                if (words.Length == 2 && TryNumber(words[1], out float seconds) && seconds >= 0f) Host.Wait(seconds);
                else Host.Output("usage: wait SECONDS");
                return;
            case "look":
                Look();
                return;
            case "net":
                if (argument == "on" || argument == "off")
                {
                    Application.internetReachability = argument == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                    Host.Output("network " + argument);
                }
                else Host.Output("usage: net on|off");
                return;
            default:
                Host.Output("unknown command '" + words[0] + "'; " + Usage);
                return;
        }
    }

    static bool TryNumber(string text, out float value) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>Presses the button of that name if a player could: active, shown and interactable; then one frame runs.</summary>
    static void Click(string name)
    {
        var found = new List<Button>();
        foreach (GameObject go in Host.SceneObjects())
        {
            Button button = go.GetComponent<Button>();
            if (button != null && go.name == name) found.Add(button);
        }
        if (found.Count == 0)
        {
            Host.Output("no button named '" + name + "'");
            return;
        }
        Button pressed = null;
        string refusal = null;
        List<GameObject> drawn = DrawOrder();
        foreach (Button button in found)
        {
            string why = WhyNotClickable(button, drawn);
            if (why == null)
            {
                if (pressed != null)
                {
                    Host.Output("more than one button named '" + name + "' can be clicked");
                    return;
                }
                pressed = button;
            }
            else refusal ??= why;
        }
        if (pressed == null)
        {
            Host.Output("can't click " + name + ": " + refusal);
            return;
        }
        pressed.onClick.Invoke();
        Host.Step();
    }

    /// <summary>Null when a player could press it, else the reason.</summary>
    static string WhyNotClickable(Button button, List<GameObject> drawn)
    {
        if (!button.gameObject.activeInHierarchy) return "it is inactive";
        if (!button.enabled) return "it is disabled";
        string hidden = WhyHidden(button.gameObject) ?? WhyCovered(button.gameObject, drawn);
        if (hidden != null) return hidden;
        return button.interactable ? null : "it is not interactable";
    }

    /// <summary>The scene objects in drawing order: each root, then its children depth first.</summary>
    static List<GameObject> DrawOrder()
    {
        var drawn = new List<GameObject>();
        foreach (GameObject go in Host.SceneObjects())
        {
            if (go.transform.parent == null) AddTree(go, drawn);
        }
        return drawn;
    }

    static void AddTree(GameObject go, List<GameObject> drawn)
    {
        drawn.Add(go);
        for (int i = 0; i < go.transform.childCount; i++) AddTree(go.transform.GetChild(i).gameObject, drawn);
    }

    /// <summary>Null unless a full-screen panel (stretched anchors, an image at least half opaque) is drawn over the object.</summary>
    static string WhyCovered(GameObject go, List<GameObject> drawn)
    {
        for (int i = drawn.Count - 1; i > 0 && drawn[i] != go; i--)
        {
            GameObject cover = drawn[i];
            Image image = cover.GetComponent<Image>();
            if (!(cover.transform is RectTransform rect) || rect.anchorMin.x != 0f || rect.anchorMin.y != 0f || rect.anchorMax.x != 1f
                || rect.anchorMax.y != 1f || image == null || !image.enabled || image.color.a < 0.5f) continue;
            if (!cover.activeInHierarchy || WhyHidden(cover) != null || IsAncestor(go.transform, cover.transform)) continue;
            return "it is covered by " + cover.name;
        }
        return null;
    }

    static bool IsAncestor(Transform ancestor, Transform t)
    {
        for (; t != null; t = t.parent)
        {
            if (t == ancestor) return true;
        }
        return false;
    }

    /// <summary>
    /// Null when the object is drawn: no object on its path to the root has x or y scale 0, every Canvas there is on,
    /// and it lies on the screen (within half the screen's size of the outermost canvas's centre).
    /// </summary>
    static string WhyHidden(GameObject go)
    {
        Transform canvasRoot = null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            Vector3 scale = t.localScale;
            if (scale.x == 0f || scale.y == 0f) return "it is hidden (" + (t.gameObject == go ? "its" : t.name + "'s") + " scale is 0)";
            Canvas canvas = t.GetComponent<Canvas>();
            if (canvas == null) continue;
            if (!canvas.enabled) return "it is hidden (canvas " + t.name + " is off)";
            canvasRoot = t;
        }
        if (canvasRoot == null) return null;
        Vector3 offset = go.transform.position - canvasRoot.position;
        return Math.Abs(offset.x) > Screen.width / 2f || Math.Abs(offset.y) > Screen.height / 2f ? "it is off screen" : null;
    }

    static void Key(string name)
    {
        KeyCode key;
        switch (name.ToLowerInvariant())
        {
            case "up": key = KeyCode.UpArrow; break;
            case "down": key = KeyCode.DownArrow; break;
            case "left": key = KeyCode.LeftArrow; break;
            case "right": key = KeyCode.RightArrow; break;
            case "w": key = KeyCode.W; break;
            case "s": key = KeyCode.S; break;
            case "a": key = KeyCode.A; break;
            case "d": key = KeyCode.D; break;
            default:
                Host.Output("usage: key Up|Down|Left|Right (or W S A D)");
                return;
        }
        Host.SetKey(key, true);
        Host.Step();
        Host.SetKey(key, false);
        Host.Step();
    }

    /// <summary>A touch that begins at the screen centre for one frame and ends DX, DY pixels away the next.</summary>
    static void Swipe(float dx, float dy)
    {
        var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Host.SetTouches(new Touch { phase = TouchPhase.Began, position = centre });
        Host.Step();
        Host.SetTouches(new Touch { phase = TouchPhase.Ended, position = centre + new Vector2(dx, dy) });
        Host.Step();
        Host.SetTouches();
    }

    /// <summary>The camera's cell and facing, every text a player can read and every button a player can press.</summary>
    static void Look()
    {
        GameObject camera = GameObject.Find("Main Camera");
        if (camera != null)
        {
            Vector3 p = camera.transform.position;
            int facing = ((int)Math.Round(camera.transform.localEulerAngles.y / 90f) % 4 + 4) % 4;
            Host.Output("camera: cell (" + (int)Math.Round(p.x) + ", " + (int)Math.Round(p.z) + ") facing " + Facings[facing]
                + (p.y < 0f ? ", fallen below the floor" : ""));
        }
        var buttons = new List<string>();
        List<GameObject> drawn = DrawOrder();
        foreach (GameObject go in drawn)
        {
            if (!go.activeInHierarchy || WhyHidden(go) != null || WhyCovered(go, drawn) != null) continue;
            foreach (Graphic graphic in go.GetComponents<Graphic>())
            {
                string text = graphic is Text label ? label.text : graphic is TextMeshProUGUI tmp ? tmp.text : null;
                if (string.IsNullOrEmpty(text) || !graphic.enabled || graphic.color.a <= 0f) continue;
                Host.Output(go.name + ": " + text.Replace("\n", " / "));
            }
            Button button = go.GetComponent<Button>();
            if (button != null && WhyNotClickable(button, drawn) == null) buttons.Add(go.name);
        }
        Host.Output("buttons: " + (buttons.Count == 0 ? "(none)" : string.Join(", ", buttons)));
    }
}
