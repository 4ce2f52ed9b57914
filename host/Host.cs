// The console host: it does the engine's part, loading scenes through their builders, running
// frames of 0.02 s and feeding the player's taps, presses and stick as typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every wait moves time in frames of this length, so one second is 50 frames.
    /// </summary>
    public const float Step = 0.02f;
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Main(string[] args)
    {
        Engine.SceneLoaded += name => Console.WriteLine("== scene " + name);
        // Without an argument the Splash scene loads; after that, commands are read one per line
        // until the game quits or input ends.
        Start(args.Length > 0 ? args[0] : "Splash");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start(string scene)
    {
        // Builders must be registered before Load, which otherwise prints the missing-scene
        // message for every name.
        Scenes.Register();
        Engine.Load(scene);
    }

    public static void Run(string line)
    {
        string[] word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        // Commands are keyed by their first word and word count, so "tap 100 200" becomes "tap/3",
        // and a wrong count falls through to the help line.
        switch (word[0] + "/" + word.Length)
        {
            case "wait/2": Wait(Number(word[1])); break;
            case "tap/1": Tap(Input.mousePosition.x, Input.mousePosition.y); break;
            case "tap/3": Tap(Number(word[1]), Number(word[2])); break;
            case "tap/4": Tap(Number(word[1]), Number(word[2]), Number(word[3])); break;
            case "hold/3": Input.SetAxis(word[1], Number(word[2])); break;
            case "press/2": Press(word[1]); break;
            case "press/3": Press(word[1], int.Parse(word[2], Invariant)); break;
            case "show/1": Show(); break;
            default: Console.WriteLine("commands: wait S | tap [X Y [S]] | hold AXIS VALUE | press TYPE.METHOD [N] | show"); break;
        }
    }

    static float Number(string word) { return float.Parse(word, Invariant); }

    public static void Wait(float seconds)
    {
        // The frame count is rounded: wait 1 gives 50 frames, wait 0.03 gives 1.5 rounded to 2,
        // and wait 0.01 gives 0.5, which rounds to even, so 0.
        for (int i = 0; i < Math.Round(seconds / Step) && !Engine.quit; i++) Engine.Frame(Step);
    }

    /// <summary>A press at X Y held for S seconds, one frame by default, then its release.</summary>
    public static void Tap(float x, float y, float seconds = Step)
    {
        Input.SetMouse(true, new Vector3(x, y, 0));
        Wait(seconds);
        // After the release one more frame runs so the game sees the button up; a plain tap
        // therefore takes two frames.
        Input.SetMouse(false, new Vector3(x, y, 0));
        Wait(Step);
    }

    /// <summary>A UI button's click: the public method of the first component of that type on an active object.</summary>
    public static void Press(string target, int? number = null)
    {
        // A target without a dot uses the whole text as both the type name and the method name.
        // "press T.M 3" looks up type T by short or full name in the game's assembly and calls its
        // public M with the single argument 3.
        int dot = target.LastIndexOf('.');
        string typeName = dot < 0 ? target : target.Substring(0, dot);
        Type type = typeof(MainMenu).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName || t.FullName == typeName);
        UnityEngine.Object component = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        MethodInfo method = type?.GetMethod(target.Substring(dot + 1), BindingFlags.Public | BindingFlags.Instance);
        if (component == null || method == null)
        {
            Console.WriteLine("nothing to press: " + target);
            return;
        }
        // Engine.Report unwraps the TargetInvocationException, so the script's own exception is
        // printed and the host keeps reading commands.
        try { method.Invoke(component, number.HasValue ? new object[] { number.Value } : new object[0]); }
        catch (Exception e) { Engine.Report(e); }
    }

    /// <summary>The scene's name, each active object with what it shows, and the camera on top.</summary>
    public static void Show()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (GameObject g in Engine.Active())
        {
            var shows = g.GetComponents<Text>().Where(t => t.enabled && t.text != "").Select(t => "\"" + t.text + "\"")
                .Concat(g.GetComponents<Image>().Where(i => i.enabled && i.sprite != null).Select(i => "sprite " + i.sprite.name))
                .Concat(g.GetComponents<AudioSource>().Where(a => a.isPlaying && a.clip != null).Select(a => "playing " + a.clip.name))
                .Concat(g.GetComponents<Animator>().Where(a => a.currentState != null).Select(a => "state " + a.currentState));
            // Positions are shown only for objects tagged Player, AI or skull, the tags the game
            // scenes give the player, the boats and the skull.
            if (g.tag == "Player" || g.tag == "AI" || g.tag == "skull") shows = shows.Concat(new[] { "at " + g.transform.position });
            Console.WriteLine("  " + g.name + (shows.Any() ? ": " + string.Join(", ", shows) : ""));
        }
        // Among enabled cameras on active objects the highest depth wins; OrderByDescending is
        // stable, so a tie goes to the camera found first.
        Camera top = Engine.Active().SelectMany(g => g.GetComponents<Camera>())
            .Where(c => c.enabled).OrderByDescending(c => c.depth).FirstOrDefault();
        Console.WriteLine("camera on top: " + (top == null ? "none" : top.name));
    }
}
