/*
 * Registers the scenes, opens MainScene and then passes each line from standard input to Run until
 * input ends. Run splits a line into a command word and an argument and looks up the active
 * GameManager afresh, since a scene change replaces every object. It then either advances frames
 * (wait, press, click, enter) or only prints (show). Click and the two Show overloads use
 * reflection to reach scripts' methods and fields by name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: opens MainScene and runs its frames, driven by one command a line from
/// standard input (see the README).
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame is 1/60 s of real time; Engine.Frame scales it by Time.timeScale, so at timeScale
    /// 0 frames still run but game time stands still.
    /// </summary>
    const float FrameTime = 1 / 60f;

    static void Main()
    {
        MainScene.Register();
        Engine.Open("MainScene");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        // With a count of 2, the first word is the command and everything after it stays together
        // as one argument, spaces included; the argument is trimmed on the next line.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var arg = words.Length > 1 ? words[1].Trim() : "";
        // This is null when no active object carries a GameManager.
        var gm = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;
        switch (words[0])
        {
            // The number is parsed with the invariant culture, so it takes a dot as its decimal
            // point. For example, "wait 1" runs round(60) = 60 frames and "wait 0.01" runs
            // round(0.6) = 1. A negative number runs none, and a number that doesn't parse falls
            // through to "not understood".
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Engine.Frame(FrameTime);
                break;
            // IsDefined rejects numeric text such as "7", which TryParse would accept. The key is
            // held for this one frame only, so GetKeyDown sees it now and GetKeyUp sees it on the
            // next frame.
            case "press" when Enum.TryParse<KeyCode>(arg, out var key) && Enum.IsDefined(key):
                Engine.Frame(FrameTime, key);
                break;
            case "click":
                Click(arg);
                break;
            case "enter":
                // The character is moved onto the first active object with that name. The frame
                // that follows then finds the overlap in Physics and sends OnTriggerEnter, unless
                // the two were already touching.
                var target = Engine.objects.FirstOrDefault(o => o.name == arg && o.activeInHierarchy);
                if (gm == null || target == null) Console.WriteLine("no active object named " + arg + " to enter");
                else
                {
                    gm.Character.transform.position = target.transform.position;
                    Engine.Frame(FrameTime);
                }
                break;
            // This guarded case has to stay above the plain "show" case. Otherwise a bare "show"
            // would look for an object with an empty name.
            case "show" when arg == "":
                if (gm == null) Console.WriteLine("scene " + Engine.scene + ": no GameManager");
                else Show(gm);
                break;
            case "show":
                Show(arg);
                break;
            default:
                Console.WriteLine("not understood: " + line.Trim());
                break;
        }
    }

    static void Click(string arg)
    {
        // The string is split at the last dot, so a namespaced type works too. "Info" calls
        // GameManager.Info, and "watchvideo.watchVideo" calls watchVideo on a watchvideo. With no
        // dot, Substring(0) keeps the whole argument as the method name.
        var dot = arg.LastIndexOf('.');
        var type = dot < 0 ? "GameManager" : arg.Substring(0, dot);
        var name = arg.Substring(dot + 1);
        // The first active behaviour whose short or full type name matches is used. Only a public
        // instance method that takes no parameters can be called.
        var target = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(c => c.GetType().Name == type || c.GetType().FullName == type);
        var method = target?.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
        if (method == null)
        {
            Console.WriteLine("no public method " + name + " on an active " + type);
            return;
        }
        try
        {
            // An exception thrown inside the method is logged rather than ending the program, and
            // the frame below still runs.
            method.Invoke(target, null);
        }
        catch (TargetInvocationException e)
        {
            Debug.Log(e.InnerException);
        }
        // One frame follows every successful call so that Start, coroutine steps and any scene
        // load it requested take effect.
        Engine.Frame(FrameTime);
    }

    static void Show(GameManager gm)
    {
        Console.WriteLine(FormattableString.Invariant(
            $"Level {gm.Level}  timer {gm.timeLeft.text}  score \"{gm.Score.text}\" / \"{gm.ScoreText.text}\"  timeScale {Time.timeScale}"));
        // Single GameObject fields and arrays are flattened into one list. The implicit bool drops
        // null and destroyed entries, and only names that are active in the hierarchy are printed.
        var on = typeof(GameManager).GetFields().Where(f => !f.IsStatic)
            .SelectMany(f => f.GetValue(gm) switch { GameObject o => new[] { o }, GameObject[] all => all, _ => new GameObject[0] })
            .Where(o => o && o.activeInHierarchy).Select(o => o.name);
        Console.WriteLine("on: " + string.Join(", ", on));
    }

    static void Show(string name)
    {
        // OrderBy puts false before true, so when several objects share the name, an active one is
        // shown first.
        var o = Engine.objects.Where(x => x.name == name).OrderBy(x => !x.activeInHierarchy).FirstOrDefault();
        if (o == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        Console.WriteLine($"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")} at {o.transform.position} facing {o.transform.eulerAngles} tag {o.tag}");
        foreach (var c in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Only value-type and string fields are printed; fields holding references are
            // skipped.
            var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.FieldType.IsValueType || f.FieldType == typeof(string))
                .Select(f => f.Name + "=" + Convert.ToString(f.GetValue(c), CultureInfo.InvariantCulture));
            // For an Animator, the parameters currently set to true are listed.
            var bools = c is Animator animator ? animator.bools.Where(b => b.Value).Select(b => b.Key) : new string[0];
            Console.WriteLine("  " + c.GetType().Name + " " + string.Join(" ", fields) + (bools.Any() ? "  true: " + string.Join(", ", bools) : ""));
            if (c is Terrain terrain) Console.WriteLine("  layer weights: " + Weights(terrain.terrainData));
        }
    }

    /// <summary>
    /// foreach walks a multidimensional array with its last index changing fastest, so the layer of
    /// each weight is i modulo the layer count. A fresh 4x4x4 map sums to 0=16 1=0 2=0 3=0.
    /// </summary>
    static string Weights(TerrainData data)
    {
        var maps = data.GetAlphamaps(0, 0, data.alphamapWidth, data.alphamapHeight);
        var sums = new float[data.alphamapLayers];
        int i = 0;
        foreach (float weight in maps) sums[i++ % sums.Length] += weight;
        return string.Join(" ", sums.Select((sum, layer) => FormattableString.Invariant($"{layer}={sum}")));
    }
}
