// Console host that plays Unity's part: builds each scene's root objects, runs the frame loop and
// takes a person's typed commands (see README). Scene files are not written; Scenes builds the
// few roots that the scripts look up.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Starts the game: the boot scene holds the AndroidSDK object.</summary>
    public static void Boot(string saveFolder)
    {
        Engine.Reset(saveFolder);
        Engine.SceneBuilder = Scenes.Build;
        Application.loadedLevelName = "boot";
        new GameObject("AndroidSDK").AddComponent<AndroidSDK>();
    }

    /// <summary>Runs one command line and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return "";
        switch (w[0])
        {
            case "frames":
                for (int i = 0; i < int.Parse(w[1]) && !Engine.QuitRequested; i++) Engine.Frame();
                return "";
            case "click":
                return Click(w[1], w[2], w.Length > 3 ? w[3] : null);
            case "toggle":
                Toggle t = Find(w[1]) == null ? null : Find(w[1]).GetComponent<Toggle>();
                if (t == null) return "no toggle " + w[1];
                t.isOn = !t.isOn;
                return "";
            case "key":
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), w[2] == "down");
                return "";
            case "place":
                GameObject go = Find(w[1]);
                if (go == null) return "no object " + w[1];
                go.transform.position = new Vector3(Number(w[2]), Number(w[3]), go.transform.position.z);
                if (w.Length > 4) go.transform.eulerAngles = new Vector3(0, 0, Number(w[4]));
                return "";
            case "network":
                Application.internetReachability = w[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                return "";
            case "show":
                return Show();
            default:
                return "unknown command " + w[0];
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    /// <summary>A button: a public method or property setter of a component on the object.</summary>
    static string Click(string objectName, string member, string arg)
    {
        GameObject go = Find(objectName);
        if (go == null) return "no object " + objectName;
        foreach (Component c in go.GetComponents())
        {
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => (x.Name == member || x.Name == "set_" + member)
                && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            object[] args = arg == null ? new object[0] : new[] { Argument(arg, m.GetParameters()[0].ParameterType) };
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { return "[exception] " + e.InnerException; }
            return "";
        }
        return "no method " + member + " on " + objectName;
    }

    static object Argument(string arg, Type type)
    {
        if (type == typeof(string)) return arg;
        if (type == typeof(GameObject)) return Find(arg);
        if (typeof(Component).IsAssignableFrom(type)) return Find(arg).GetComponent(type);
        return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The scene, the current screen, the visible texts and the run's figures.</summary>
    public static string Show()
    {
        var s = new StringBuilder();
        s.AppendLine("scene " + Application.loadedLevelName + " | ui " + Global.CurrentUI
            + " | score " + Global.Score + " | fuel " + Global.Oil.ToString("0.00", CultureInfo.InvariantCulture)
            + " | metres " + Global.Meters.ToString("0") + " | coins " + (Global.myUserData == null ? "-" : Global.myUserData.coin.ToString()));
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas != null)
        {
            foreach (Transform panel in canvas.transform)
            {
                if (!panel.gameObject.activeInHierarchy) continue;
                foreach (Component c in Under(panel))
                {
                    Text text = c as Text;
                    RawImage raw = c as RawImage;
                    Toggle toggle = c as Toggle;
                    if (toggle != null) s.AppendLine("[" + panel.name + "] " + toggle.name + ": toggle " + (toggle.isOn ? "on" : "off"));
                    if (text != null && text.enabled) s.AppendLine("[" + panel.name + "] " + text.name + ": " + text.text.Replace("\n", " "));
                    if (raw != null) s.AppendLine("[" + panel.name + "] " + raw.name + ": image " + (raw.texture == null ? "none" : raw.texture.name == "" ? raw.texture.width + "x" + raw.texture.height : raw.texture.name));
                }
            }
        }
        int coins = Engine.Objects.Count(o => o.GetComponent<Coin20>() != null), oil = Engine.Objects.Count(o => o.GetComponent<Oil>() != null);
        if (coins + oil > 0) s.AppendLine("pickups: " + coins + " coins, " + oil + " oil cans");
        return s.ToString();
    }

    static System.Collections.Generic.IEnumerable<Component> Under(Transform t)
    {
        if (!t.gameObject.activeInHierarchy) yield break;
        foreach (Component c in t.gameObject.GetComponents()) yield return c;
        foreach (Transform child in t)
            foreach (Component c in Under(child)) yield return c;
    }
}
