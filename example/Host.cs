// The typed commands of the host, one a line.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
    /// <summary>Registers the scenes and prefabs and starts the menu.</summary>
    public static void Boot()
    {
        // Register fills Engine.Scenes and Resources.Assets, so it has to run before the first
        // LoadScene and before any "spawn" command looks up a template.
        Scenes.Register();
        Engine.LoadScene("Menu");
        Engine.Frame();
    }

    /// <summary>
    /// Parsed with the invariant culture, so "0.5" reads the same whatever the machine's locale is;
    /// text that is not a number throws.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Frames(int n)
    {
        // Stops as soon as Application.quit is set, so a long "frames" run ends once a quit has
        // taken effect.
        for (int i = 0; i < n && !Application.quit; i++) Engine.Frame();
    }

    /// <summary>Carries out one command and returns what it prints.</summary>
    public static string Do(string line)
    {
        // A count of 2 keeps everything after the first space together, so "click New Game" gives
        // "click" and "New Game". A blank line gives the single word "", which falls to case "".
        string[] w = line.Trim().Split(' ', 2);
        string arg = w.Length > 1 ? w[1].Trim() : "";
        // Positional arguments with empty pieces dropped, so "spawn Enemy 3 40" gives Enemy, 3 and
        // 40.
        string[] a = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        StringBuilder output = new StringBuilder();
        string scene = Application.loadedLevelName;
        switch (w[0])
        {
            case "frames":
                Frames(int.Parse(arg));
                break;
            case "tap":
                GUI.Tap(Number(a[0]), Number(a[1]));
                Frames(2);
                break;
            case "click":
                // Matches the whole rest of the line against the buttons drawn in the last frame,
                // so the button must already be on screen. A miss returns before the scene check.
                GUIControl button = GUI.LastFrame.Find(c => c.kind == "Button" && c.text == arg);
                if (button == null) return "no button " + arg + "\n";
                GUI.Tap(button.rect.center.x, button.rect.center.y);
                Frames(2);
                break;
            case "key":
                // The name is read case-insensitively, so "space" finds KeyCode.Space. The key is
                // held down for exactly one frame.
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
                Input.SetKey(key, true);
                Frames(1);
                Input.SetKey(key, false);
                Frames(2);
                break;
            case "tilt":
                // Only x follows the argument: "tilt 0.3" gives gravity (0.3, -1, 0). No frame
                // runs here.
                Input.gyro.gravity = new Vector3(Number(arg), -1f, 0f);
                break;
            case "spawn":
                GameObject template = Resources.Load("enemies/" + a[0]) as GameObject;
                if (template == null) return "no template " + a[0] + "\n";
                GameObject copy = UnityEngine.Object.Instantiate(template) as GameObject;
                // a holds the name, x and z, so "spawn Enemy 3 40" places the copy at (3, 0, 40).
                copy.transform.position = new Vector3(Number(a[1]), 0f, Number(a[2]));
                break;
            case "boss":
                Scenes.Boss.SetActive(true);
                break;
            case "gui":
                foreach (GUIControl c in GUI.LastFrame) output.AppendLine(c.ToString());
                break;
            case "objects":
                foreach (GameObject o in Engine.Objects)
                    if (o.activeInHierarchy && o.transform.parent == null) output.AppendLine(o.name + " " + o.transform.position);
                break;
            case "quit":
                Application.Quit();
                break;
            case "":
                break;
            default:
                return "unknown command " + w[0] + "\n";
        }
        // Reports a scene change caused by any command that reaches this point, for example "scene
        // desert" after clicking into a map.
        if (Application.loadedLevelName != scene) output.AppendLine("scene " + Application.loadedLevelName);
        return output.ToString();
    }
}
