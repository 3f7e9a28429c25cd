// The host: plays the Unity player's part for the game. It registers the scene builders and the prefabs,
// opens Loading (which goes on to Cover), then reads one command a line from standard input and prints
// the engine's log as it happens.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public static void Main(string[] args)
    {
        // The prefs file is prefs.json beside the executable. A --fresh argument anywhere in args
        // deletes it before start.
        Host.Start(Path.Combine(AppContext.BaseDirectory, "prefs.json"), args.Contains("--fresh"));
        string line;
        // The loop ends on an engine quit request, at the end of input, or when Command returns
        // false for quit.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            if (!Host.Command(line)) break;
    }
}

public static partial class Host
{
    // prefsFile null keeps PlayerPrefs in memory only (the tests).
    public static void Start(string prefsFile = null, bool fresh = false)
    {
        // Engine is reset first, so calling Start again begins from a reset engine.
        Engine.Reset();
        // File.Delete raises no error for a missing file. With a null prefsFile, nothing is
        // deleted.
        if (fresh && prefsFile != null) File.Delete(prefsFile);
        Engine.PrefsFile = prefsFile;
        Engine.SetScreen(1920, 1080);
        RegisterScenes();
        Engine.LoadScene("Loading");
        // Loading runs for 1.5 seconds before the first command is read.
        Engine.Run(1.5f);
    }

    public static bool Command(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm. A blank line does nothing.
        var a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return true;
        // A missing argument raises IndexOutOfRangeException and a bad number raises
        // FormatException. An unknown object (from Need) or an unknown key name (from Enum.Parse)
        // raises ArgumentException. All of these print "bad command" and keep reading.
        try
        {
            // Commands that change state break out to reach Engine.Frame. wait, show, prefs and
            // the help text return early without that frame, and quit returns false.
            switch (a[0])
            {
                case "quit": return false;
                case "load": UnityEngine.Application.LoadLevel(a[1]); break;
                case "click": if (!Engine.Click(Need(a[1]))) Console.WriteLine("nothing to click on " + a[1]); break;
                case "drag": Engine.Drag(Need(a[1]), float.Parse(a[2]), float.Parse(a[3])); break;
                case "key": Engine.PressKey(Enum.Parse<KeyCode>(a[1])); break;
                case "tap": Engine.Tap(); break;
                case "axis": CrossPlatformInputManager.SetAxis(a[1], float.Parse(a[2])); break;
                case "move": Need(a[1]).transform.position = new Vector3(float.Parse(a[2]), float.Parse(a[3]), float.Parse(a[4])); break;
                case "wait": Engine.Run(float.Parse(a[1])); return true;
                // The remaining words are joined with spaces, so a menu label may contain spaces.
                case "menu": Menu(Need(a[1]), string.Join(" ", a.Skip(2))); break;
                case "show": Show(a.Length > 1 ? Need(a[1]).transform : null); return true;
                case "prefs": foreach (var p in PlayerPrefs.All.OrderBy(p => p.Key)) Console.WriteLine(p.Key + " = " + p.Value); return true;
                default: Console.WriteLine("commands: load click drag key tap axis move wait menu show prefs quit"); return true;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine("bad command: " + line);
            return true;
        }
        // One frame runs after each state-changing command, so its effects are applied before the
        // next command.
        Engine.Frame();
        return true;
    }

    // An object by name or path, active ones first.
    public static GameObject Find(string name) =>
        GameObject.Find(name) ?? UnityEngine.Object.FindObjectsOfType<Transform>(true)
            .FirstOrDefault(t => t.name == name || ("/" + PathOf(t)).EndsWith("/" + name.TrimStart('/')))?.gameObject;
    /// <summary>
    /// PathOf builds the path from the root, for example "Canvas/Cover/ProMode". Find's fallback
    /// prefixes "/" on both sides, so "Cover/ProMode" matches that path but "ProMode" would not
    /// match "XProMode".
    /// </summary>
    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    /// <summary>
    /// The ArgumentException carries the name and is caught in Command as a bad command.
    /// </summary>
    static GameObject Need(string name) => Find(name) ?? throw new ArgumentException(name);

    static void Menu(GameObject go, string label)
    {
        // Each MonoBehaviour's instance methods, public and private, are scanned for a ContextMenu
        // whose menuItem equals the label. Only the first match runs.
        foreach (var c in go.GetComponents<MonoBehaviour>())
            foreach (var m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (m.GetCustomAttributes<ContextMenu>().Any(x => x.menuItem == label))
                {
                    // Each parameter receives its declared default value. An exception thrown
                    // inside the method is unwrapped and passed to Engine.Report.
                    try { m.Invoke(c, m.GetParameters().Select(p => p.DefaultValue).ToArray()); }
                    catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
                    return;
                }
        Console.WriteLine("no menu " + label + " on " + go.name);
    }

    static void Show(Transform from)
    {
        // With no argument, every active root is printed, because FindObjectsOfType without true
        // leaves out inactive objects.
        foreach (var root in from != null ? new[] { from } : UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).ToArray())
            Show(root, 0);
    }
    static void Show(Transform t, int depth)
    {
        // An inactive object hides its whole subtree.
        if (!t.gameObject.activeInHierarchy) return;
        var parts = t.GetComponents<Component>().Select(Describe).Where(s => s != null);
        Console.WriteLine(new string(' ', depth * 2) + t.name + string.Concat(parts.Select(p => " " + p)));
        foreach (Transform c in t) Show(c, depth + 1);
    }
    /// <summary>
    /// The order of the arms matters. A disabled Graphic prints [hidden] before its Text or Image
    /// arm is reached. The Transform, Graphic or Selectable arm comes before the MonoBehaviour arm,
    /// so the remaining UI components print no type name. An Image shows only a partial fill, for
    /// example 0.25 gives "[fill 0.25]".
    /// </summary>
    static string Describe(Component c) => c switch
    {
        Graphic x when !x.enabled => "[hidden]",
        Text x => "\"" + x.text.Replace("\n", " ") + "\"",
        Image x => x.fillAmount < 1 ? "[fill " + x.fillAmount.ToString("0.00") + "]" : null,
        Button x => x.interactable ? "[button]" : "[button off]",
        Toggle x => x.isOn ? "[on]" : "[off]",
        AudioSource x when !x.enabled => "[off]",
        Slider x => "[" + x.value.ToString("0.00") + "]",
        Transform or Graphic or Selectable => null,
        MonoBehaviour m when m.enabled => "<" + m.GetType().Name + ">",
        _ => null,
    };
}
