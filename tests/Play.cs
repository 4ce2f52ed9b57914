// The tests' one helper: each test starts from the engine's first state, empty PlayerPrefs and the
// scripts' statics at their first values, then loads a scene through the host's builders, runs seconds and presses.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    static readonly Dictionary<FieldInfo, object> First = typeof(MainMenu).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

    protected Play()
    {
        Engine.Reset();
        foreach (var f in First) f.Key.SetValue(null, f.Value);
    }

    protected static void Load(string scene) { Host.Start(scene); }
    protected static void Wait(float seconds) { Host.Wait(seconds); }
    protected static void Press(string target, int? number = null) { Host.Press(target, number); }
    protected static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
}
