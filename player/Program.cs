// The start: a console program that does the engine's part. It builds each scene the code asks for
// (Scenes.cs), runs frames, and takes typed commands in place of touches (README.md lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game in a console: Boot loads the title scene, then each typed line goes through Run,
/// which drives the engine and reports scene changes, opened URLs and achievement reports.
/// </summary>
public static class Player
{
    /// <summary>
    /// Reads lines until the game asks to quit, the user types "quit" or input ends. A failing
    /// command prints its message (the inner one when reflection wrapped it) and the loop goes on.
    /// </summary>
    public static int Main(string[] args)
    {
        Boot();
        Console.WriteLine("scene " + Engine.SceneIndex + " (type a command, 'quit' to end)");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            try { Console.WriteLine(Run(line)); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
        if (Engine.QuitRequested) Console.WriteLine("the game quit");
        return 0;
    }

    // A fresh engine with the title scene loaded and its first frame run, as at app start.
    public static void Boot()
    {
        // SceneSetup must be set before Load so that the loaded scene is built by Scenes.Build,
        // and prefabs left from an earlier Boot are cleared first.
        Engine.SceneSetup = Scenes.Build;
        Scenes.Prefabs.Clear();
        Engine.Reset();
        Engine.Load(0);
        Engine.Frame();
    }

    public static string Run(string line)
    {
        string[] words = Split(line.Trim());
        if (words.Length == 0) return "";
        // The scene index, the last URL and the achievement report count are captured before the
        // command so that any change can be reported after it.
        int before = Engine.SceneIndex;
        string url = Engine.LastUrl;
        int reports = GooglePlayGames.PlayGamesPlatform.AchievementReports.Count;
        string said;
        switch (words[0])
        {
            case "tap":
                {
                    // The spec is split at its last dot, so "cPopupOption#1.Close" targets the
                    // second active cPopupOption; with no dot, Substring(0, -1) throws and the
                    // error is printed.
                    int dot = words[1].LastIndexOf('.');
                    Component target = Find(words[1].Substring(0, dot));
                    string name = words[1].Substring(dot + 1);
                    // Takes the first method with that name whose parameters beyond the given
                    // arguments are all optional: "tap X.Foo 3" matches Foo(int a, bool b =
                    // false), and b gets its default.
                    MethodInfo method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length >= words.Length - 2
                            && m.GetParameters().Skip(words.Length - 2).All(p => p.IsOptional));
                    if (method == null) throw new Exception("no method " + words[1]);
                    ParameterInfo[] ps = method.GetParameters();
                    object[] values = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++) values[i] = i + 2 < words.Length ? Value(words[i + 2], ps[i].ParameterType) : ps[i].DefaultValue;
                    method.Invoke(target, values);
                    // Every action command runs one frame after acting, so Start and Update
                    // effects show before the reply.
                    Engine.Frame();
                    said = "ok";
                    break;
                }
            case "click":
                {
                    Component target = Find(words[1]);
                    // NGUI's camera reaches an object only through an enabled collider.
                    List<Behaviour> colliders = Engine.ComponentsOf(target.gameObject).OfType<Behaviour>().Where(c => c is Collider || c is Collider2D).ToList();
                    // With colliders present but all disabled, nothing is sent and the reply skips
                    // the scene/URL report. An object with no collider at all still gets OnClick.
                    if (colliders.Count > 0 && !colliders.Any(c => c.enabled)) return "its collider is off: nothing happens";
                    Engine.SendMessage(target.gameObject, "OnClick");
                    Engine.Frame();
                    said = "ok";
                    break;
                }
            case "touch":
                Engine.Touch(Find(words[1]).gameObject);
                Engine.Frame();
                said = "ok";
                break;
            case "key":
                Engine.PressBack();
                Engine.Frame();
                said = "ok";
                break;
            case "wait":
                // Seconds are parsed with the invariant culture, so "0.5" works whatever the
                // system locale.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                said = "ok";
                break;
            case "show":
                {
                    int dot = words[1].LastIndexOf('.');
                    Component target = Find(words[1].Substring(0, dot));
                    string name = words[1].Substring(dot + 1);
                    BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                    FieldInfo field = target.GetType().GetField(name, all);
                    PropertyInfo property = target.GetType().GetProperty(name, all);
                    MethodInfo method = target.GetType().GetMethod(name, all, Type.EmptyTypes);
                    // A field wins over a property, and a property over a parameterless method of
                    // the same name.
                    if (field == null && property == null && method == null) throw new Exception("no member " + words[1]);
                    object value = field != null ? field.GetValue(target) : property != null ? property.GetValue(target) : method.Invoke(target, null);
                    // Like the listing commands, "show" returns at once without the change report
                    // and runs no frame.
                    return words[1] + " = " + (value ?? "null");
                }
            case "labels":
                return string.Join("\n", Labels().Select(l => l.Key + ": " + l.Value));
            case "prefs":
                return string.Join("\n", Engine.Prefs.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + " = " + p.Value));
            case "scene":
                // The "@" is optional: "scene Areas" and "scene @Areas" both print that object's
                // tree, and prefabs are found too, through Value.
                if (words.Length > 1) return Tree(Value(words[1].StartsWith("@") ? words[1] : "@" + words[1], typeof(GameObject)) as GameObject, "");
                // Lists only root objects, and for each one all components but the first.
                return "scene " + Engine.SceneIndex + "\n" + string.Join("\n", Engine.Objects.Where(o => o.transform.parent == null)
                    .Select(o => o.name + (o.activeInHierarchy ? "" : " (inactive)") + " [" + string.Join(", ", Engine.ComponentsOf(o).Skip(1).Select(c => c.GetType().Name)) + "]"));
            default:
                return "unknown command: " + words[0];
        }
        if (Engine.SceneIndex != before) said += "\nscene " + Engine.SceneIndex;
        if (Engine.LastUrl != url) said += "\nopens " + Engine.LastUrl;
        // Only reports added during this command are printed, by skipping the count taken before
        // it.
        foreach (KeyValuePair<string, double> r in GooglePlayGames.PlayGamesPlatform.AchievementReports.Skip(reports)) said += "\nGoogle Play achievement " + r.Key + " reported at " + r.Value;
        return said;
    }

    // The active labels, by the name of their object, in hierarchy order.
    public static List<KeyValuePair<string, string>> Labels()
    {
        // Includes a label only when its object is active in the hierarchy; disabled UILabel
        // components are still listed.
        return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => Engine.ComponentsOf(o).OfType<UILabel>())
            .Select(l => new KeyValuePair<string, string>(l.gameObject.name, l.text)).ToList();
    }

    // An object and its children, one a line: name, (inactive), components ((off) when disabled), local position.
    static string Tree(GameObject go, string indent)
    {
        // Uses activeSelf, so a child of an inactive parent is not marked "(inactive)" unless it
        // is itself inactive.
        string line = indent + go.name + (go.activeSelf ? "" : " (inactive)") + " [" + string.Join(", ", Engine.ComponentsOf(go).Skip(1)
            .Select(c => c.GetType().Name + (c is Behaviour b && !b.enabled ? " (off)" : ""))) + "]"
            + (go.transform.localPosition.Equals(Vector3.zero) ? "" : " at " + go.transform.localPosition);
        for (int i = 0; i < go.transform.childCount; i++) line += "\n" + Tree(go.transform.GetChild(i).gameObject, indent + "  ");
        return line;
    }

    // "Type" or "Type#n": the n-th (from 0) active component of that type.
    public static Component Find(string spec)
    {
        // "cStage#2" gives the third active cStage; a non-numeric suffix makes int.Parse throw.
        string[] parts = spec.Split('#');
        Type type = TypeOf(parts[0]);
        int n = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        List<Component> found = Engine.Objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => Engine.ComponentsOf(o)).Where(c => type.IsInstanceOfType(c)).ToList();
        if (n >= found.Count) throw new Exception("no active " + spec + " (" + found.Count + " found)");
        return found[n];
    }

    public static Type TypeOf(string name)
    {
        // Searches only the assembly that defines cRoot and takes the first type whose short or
        // full name matches.
        Type type = typeof(cRoot).Assembly.GetTypes().FirstOrDefault(t => t.Name == name || t.FullName == name);
        if (type == null) throw new Exception("no type " + name);
        return type;
    }

    static object Value(string word, Type type)
    {
        // An "@name" word is checked before the parameter type, so any parameter can be given a
        // scene object by name, falling back to a registered prefab.
        if (word.StartsWith("@"))
        {
            GameObject go = Engine.Objects.FirstOrDefault(o => o.name == word.Substring(1));
            if (go == null) Scenes.Prefabs.TryGetValue(word.Substring(1), out go);
            if (go == null) throw new Exception("no object " + word);
            return go;
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            // A component of another type on that object (a collider, as a trigger passes one).
            Component found = Find(word);
            // If the found component is not of the wanted type, the first matching one on the same
            // object is used, or null when there is none.
            return type.IsInstanceOfType(found) ? found : Engine.ComponentsOf(found.gameObject).FirstOrDefault(type.IsInstanceOfType);
        }
        if (type == typeof(Collision2D)) return new Collision2D(Find(word).gameObject);
        // Enum names go through Enum.Parse, which is case-sensitive by default.
        if (type.IsEnum) return Enum.Parse(type, word);
        if (type == typeof(Vector3) || type == typeof(Vector2))
        {
            // "1.5,2" gives x = 1.5 and y = 2 with z = 0; fewer than two numbers throws.
            float[] xy = word.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return type == typeof(Vector3) ? (object)new Vector3(xy[0], xy[1]) : new Vector2(xy[0], xy[1]);
        }
        if (type == typeof(string)) return word;
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Splits on single spaces outside double quotes and drops the quote characters, so `tap a.B "x
    /// y"` gives three words. Runs of spaces and an empty pair of quotes produce no word.
    /// </summary>
    static string[] Split(string line)
    {
        List<string> words = new List<string>();
        bool quoted = false;
        string current = "";
        foreach (char ch in line)
        {
            if (ch == '"') { quoted = !quoted; continue; }
            if (ch == ' ' && !quoted) { if (current != "") words.Add(current); current = ""; continue; }
            current += ch;
        }
        if (current != "") words.Add(current);
        return words.ToArray();
    }
}
