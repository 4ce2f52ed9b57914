// The scenes the host builds in code, as the editor's inspector would have filled them
// (../shared/SCENES.md): each builder names only its own values, and Fill gives every other public
// field of a script a fresh placeholder named after the script and field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        Add("Splash", Splash);
        Add("Banner", () => Make<admob>("admob"));
        Add("Credits", () => Make<credits>("credits"));
        Add("Menu", Menu);
        Add("h1z1", H1z1);
        Add("Game", () => Game(true));
        Add("GameFase2", () => Game(false));
    }

    /// <summary>
    /// Fill runs after every builder, so any script field the builder left null, on scene objects
    /// and prefabs alike, gets a placeholder. Both run while Engine.building is set, so nothing
    /// wakes until Load activates the root objects.
    /// </summary>
    static void Add(string name, Action build) { Engine.Builders[name] = () => { build(); Fill(); }; }

    /// <summary>A new object with the named component.</summary>
    public static T Make<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

    static void Splash()
    {
        var splash = Make<SplashScreen>("SplashScreen");
        splash.gameObject.AddComponent<AudioSource>();
        // Fill runs first so that LogoImage exists before it is switched off.
        Fill(splash);
        splash.LogoImage.enabled = false;
    }

    static void Menu()
    {
        var menu = Make<MainMenu>("MainMenu");
        menu.EmblemSprites = Art<Sprite>("MainMenu.EmblemSprites", 6);
        var level = Make<LevelDisplay>("LevelDisplay");
        level.ismenu = true;
        // These are the same thresholds as BattleStats.LevelThresholds in the game scenes.
        level.nextLvl = new[] { 0, 100, 250, 500, 800, 800 };
        Make<upgrade>("upgrade").Prices = new[] { 1, 2, 3, 4, 5 };
        var quests = Make<quest>("quest");
        quests.xpQuest = new[] { 50, 100, 150, 300, 250 };
        quests.QuestIncomplete = Enumerable.Range(0, 5).Select(i => Make<Text>("quest.QuestIncomplete[" + i + "]")).ToArray();
        quests.QuestCompleted = Enumerable.Range(0, 5).Select(i => Make<Text>("quest.QuestCompleted[" + i + "]")).ToArray();
        foreach (Text done in quests.QuestCompleted) done.enabled = false;
        Make<DiamondShop>("DiamondShop");
    }

    static void Fill()
    {
        foreach (GameObject g in Engine.All())
            foreach (MonoBehaviour script in g.GetComponents<MonoBehaviour>().Where(s => s.GetType().Assembly == typeof(MainMenu).Assembly))
                Fill(script);
    }

    /// <summary>Fills the script's unset public fields: components on new active objects, inactive empty panels, blank art.</summary>
    public static void Fill(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            string name = script.GetType().Name + "." + field.Name;
            // Fields already set are left alone, as are fields whose type (or element type, for
            // arrays) is not a Unity object, such as numbers and strings. An empty but non-null
            // array also counts as set.
            if (field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type)) continue;
            if (typeof(Transform).IsAssignableFrom(type) || typeof(Collider).IsAssignableFrom(type) || type == typeof(Rigidbody)) continue;
            if (field.FieldType.IsArray)
            {
                // An unset array gets six placeholders: an unset Text[] field T on script S
                // becomes objects "S.T[0]" to "S.T[5]".
                var array = Array.CreateInstance(type, 6);
                for (int i = 0; i < 6; i++) array.SetValue(Placeholder(type, name + "[" + i + "]"), i);
                field.SetValue(script, array);
            }
            else field.SetValue(script, Placeholder(type, name));
        }
    }

    static UnityEngine.Object Placeholder(Type type, string name)
    {
        // A GameObject placeholder is an empty inactive panel, and a component comes on a fresh
        // active root object. Anything else, such as a Sprite or an AudioClip, is made with its
        // parameterless constructor and then named.
        if (type == typeof(GameObject))
        {
            var panel = new GameObject(name);
            panel.SetActive(false);
            return panel;
        }
        if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).AddComponent(type);
        var art = (UnityEngine.Object)Activator.CreateInstance(type);
        art.name = name;
        return art;
    }

    /// <summary>Blank art or sound, count of them.</summary>
    public static T[] Art<T>(string name, int count) where T : UnityEngine.Object, new()
    {
        return Enumerable.Range(0, count).Select(i => new T { name = name + "[" + i + "]" }).ToArray();
    }
}
