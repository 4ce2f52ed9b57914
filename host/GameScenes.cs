// The game scenes, Game and GameFase2, and their prefabs (../shared/SCENES.md).
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static partial class Scenes
{
    /// <summary>
    /// Register passes true for Game and false for GameFase2, and the flag only reaches
    /// BattleStats.aSec. Prefabs are built before the objects that hold them. The Fill run that Add
    /// appends afterward gives every public field left null here a placeholder, so only the values
    /// the scripts depend on are set by hand.
    /// </summary>
    static void Game(bool aSec)
    {
        var water = new GameObject("Water") { tag = "Water" };
        // A 1000 by 1 by 1000 box centred half a unit down spans y from -1 to 0, so its top is the
        // plane the player starts half a unit above.
        Box(water, new Vector3(1000, 1, 1000)).center = new Vector3(0, -0.5f, 0);

        var shared = Make<Camera>("SharedCamera");
        shared.tag = "MainCamera";
        shared.transform.position = new Vector3(0, 5.5f, -15);
        shared.gameObject.AddComponent<camera>();
        Effects(shared.gameObject);
        var results = Make<Camera>("ResultCamera");
        results.depth = -5;
        var bossView = Make<Camera>("SkullCamera");
        bossView.tag = "CameraSkull";
        bossView.depth = -5;

        GameObject bullet = Shot<Bullet>("Bullet", 0.05f);
        bullet.tag = "Bullet";
        GameObject power = Shot<power08>("PowerShot", 0.5f);
        GameObject enemyShot = Shot<tiro_ai>("EnemyShot", 0.2f);
        var bubble = Prefab<Bolha>("Bolha");
        Box(bubble.gameObject, Vector3.one * 0.3f).isTrigger = true;
        // With sound false and oneFrame left at true, the splash prefab carries Destriy rather
        // than TimedSelfDestruct.
        bubble.Water = Effect("Splash", false);
        var pickup = Prefab<LifePickup>("LifePickup");
        pickup.SpeedLife = 0.05f;
        Box(pickup.gameObject, Vector3.one * 0.5f).isTrigger = true;
        pickup.HitEffect = Effect("PickupEffect", false);

        var player = Make<Player>("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, 0.5f, 0);
        player.gameObject.AddComponent<ThidPersonExampleController>().MovementSpeed = 5;
        player.gameObject.AddComponent<CharacterController>();
        Body(player.gameObject);
        Box(player.gameObject, Vector3.one * 0.6f);
        player.gameObject.AddComponent<AudioSource>();
        player.BolhaObj = bubble.gameObject;
        player.SharedCamera = shared;
        // Child parents without keeping world position, so (0, 1, -1) is relative to the player:
        // one up and one behind.
        player.PersonalCamera = Child<Camera>(player, "PersonalCamera", new Vector3(0, 1, -1));
        Effects(player.PersonalCamera.gameObject);
        Child<Transform>(player, "target_camera", Vector3.zero).tag = "target_camera";
        var turret = Child<TurretControl>(player, "Turret", new Vector3(0, 0, 0.8f));
        turret.obj = bullet;
        turret.Power = power;
        turret.gameObject.AddComponent<AudioSource>();
        var sight = turret.gameObject.AddComponent<TargetRaycast>();
        sight.MaxDis = 15;
        var trigger = Child<TriggerGun>(player, "Gun0", new Vector3(0.5f, 0, 0));
        var timed = Child<TimedGun>(player, "Gun1", new Vector3(-0.5f, 0, 0));
        trigger.obj = timed.obj = bullet;
        // Both guns share the bullet prefab and start inactive; their objects are handed to
        // GunActivator near the end of the builder.
        trigger.gameObject.SetActive(false);
        timed.gameObject.SetActive(false);
        var info = Make<Info>("Info");
        // Entry 0 is blank so that entries 1 to 4 line up with the type numbers Boat receives
        // below, for example type 2 with "Escuna".
        info.name = new[] { "", "Papelao", "Escuna", "Lancha", "Titan" };
        info.description = new[] { "", "Barco de papelao", "Escuna pirata", "Lancha veloz", "Titan blindado" };
        info.perfil = Art<Sprite>("Info.perfil", 5);
        info.Star = Enumerable.Range(0, 4).Select(i => Make<Image>("Info.Star[" + i + "]")).ToArray();
        // TagUI runs Fill first, which creates sight.Star, Star2 and Star3; the next line
        // dereferences them and would throw on null without it.
        foreach (MonoBehaviour hud in new MonoBehaviour[] { player, turret, sight, info }) TagUI(hud);
        foreach (Image star in info.Star.Concat(new[] { sight.Star, sight.Star2, sight.Star3 })) star.enabled = false;

        var dpad = new GameObject("Dpad");
        dpad.AddComponent<Canvas>();
        dpad.AddComponent<CanvasScaler>();
        // The vertical rect covers x 100 to 200 and y 0 to 300, and the horizontal one covers x 0
        // to 300 and y 100 to 200, so they cross in the square from 100 to 200 on both axes.
        dpad.AddComponent<Dpad>().DpadAxis = new[] { Axis("Vertical", new Rect(100, 0, 100, 300)), Axis("Horizontal", new Rect(0, 100, 300, 100)) };
        dpad.AddComponent<DpadInputHelper>();
        Make<EventSystem>("EventSystem");

        var stats = Make<BattleStats>("BattleStats");
        stats.aSec = aSec;
        stats.LevelThresholds = new[] { 0, 100, 250, 500, 800, 800 };
        stats.ResultCamera = results;
        var spawner = Make<respawn>("respawn");
        // The spawner stands 12 units ahead of the player's start, turned 180 degrees about y so
        // that its forward points back toward the origin.
        spawner.transform.position = new Vector3(0, 0.5f, 12);
        spawner.transform.rotation = Quaternion.Euler(0, 180, 0);
        spawner.TimeLois = 8;
        spawner.MaxQuantidade = 4;
        // All four boats share one pickup prefab and one enemy shot prefab; only the type number,
        // prefab name and display name differ.
        spawner.BarcoPapelao = Boat(1, "BarcoPapelao", "Papelao", pickup.gameObject, enemyShot);
        spawner.BarcoEscuna = Boat(2, "BarcoEscuna", "Escuna", pickup.gameObject, enemyShot);
        spawner.BarcoLancha = Boat(3, "BarcoLancha", "Lancha", pickup.gameObject, enemyShot);
        spawner.BarcoTitan = Boat(4, "BarcoTitan", "Titan", pickup.gameObject, enemyShot);
        var boss = Make<RespawnSkull>("RespawnSkull");
        boss.transform.position = spawner.transform.position;
        boss.transform.rotation = spawner.transform.rotation;
        boss.Skull = Skull();
        boss.SkullCamera = bossView;
        boss.sun = Make<Light>("Sun");
        boss.NightLight = Make<Light>("NightLight");

        Make<welcome>("welcome").slides = Art<Sprite>("welcome.slides", 3);
        Make<ambient>("ambient").gameObject.AddComponent<AudioSource>();
        Make<GunActivator>("GunActivator").Guns = new[] { trigger.gameObject, timed.gameObject };
        Make<OptionsMenu>("OptionsMenu");
        Make<Otimization>("Otimization").obj = Enumerable.Range(0, 3).Select(i => new GameObject("Scenery" + i)).ToArray();
        Make<particleOtme>("Particles");
        Make<DifficultyGate>("HardScenery");
    }

    static BoxCollider Box(GameObject g, Vector3 size)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = size;
        return box;
    }

    static void Body(GameObject g)
    {
        var body = g.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.mass = 10;
        body.drag = 5;
    }

    static void Effects(GameObject camera)
    {
        camera.AddComponent<Blur>().enabled = false;
        camera.AddComponent<Bloom>().enabled = false;
    }

    static T Child<T>(Component parent, string name, Vector3 position) where T : Component
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = position;
        // The ?? reuses a component the new object already has, which for Transform is always the
        // case, so no second Transform is added.
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    static T Prefab<T>(string name) where T : Component
    {
        // The object is marked a prefab before the component is added, so the component is not
        // woken. Fill still reaches it through Engine.All, but it is never in Engine.Active, so
        // its scripts only run in a clone.
        return Engine.Prefab(new GameObject(name)).AddComponent<T>();
    }

    /// <summary>An effect prefab: a sound that lives 1 s, or a splash of one frame or 2 s.</summary>
    static GameObject Effect(string name, bool sound, bool oneFrame = true)
    {
        GameObject effect = Engine.Prefab(new GameObject(name));
        if (sound)
        {
            var hit = effect.AddComponent<wHit>();
            hit.Source = effect.AddComponent<AudioSource>();
            hit.clip = new AudioClip { name = name + ".clip" };
        }
        else if (oneFrame) effect.AddComponent<Destriy>();
        else effect.AddComponent<TimedSelfDestruct>();
        return effect;
    }

    static GameObject Shot<T>(string name, float size) where T : MonoBehaviour
    {
        var shot = Prefab<T>(name);
        Body(shot.gameObject);
        Box(shot.gameObject, Vector3.one * size);
        // Every public GameObject field of T gets an effect prefab named shot.field, and any value
        // it had is overwritten. Names containing "hit" in any case get a sound, a field named
        // exactly "Water" gets a one-frame splash, and any other gets a TimedSelfDestruct effect;
        // a field named Explosion on the power shot would become "PowerShot.Explosion" with
        // TimedSelfDestruct.
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(shot, field.Name.ToLower().Contains("hit") ? Effect(name + "." + field.Name, true) : Effect(name + "." + field.Name, false, field.Name == "Water"));
        return shot.gameObject;
    }

    static GameObject Boat(int type, string prefabName, string name, GameObject life, GameObject shot)
    {
        var ai = Prefab<AI>(prefabName);
        ai.tag = "AI";
        ai.typeBarco = type;
        ai.lifeBarco = 1;
        ai.RealLife = 100;
        ai.nameBarco = name;
        ai.Icon = new Sprite { name = name + ".Icon" };
        ai._life = life;
        Hull(ai.gameObject);
        Child<PeriodicShooter>(ai, "Gun", new Vector3(0, 0, 0.8f)).obj = shot;
        return ai.gameObject;
    }

    static void Hull(GameObject boat)
    {
        var agent = boat.AddComponent<NavMeshAgent>();
        agent.speed = 1;
        agent.stoppingDistance = 4;
        Box(boat, Vector3.one);
        Body(boat);
        boat.AddComponent<Renderer>();
        boat.AddComponent<DestroyOnFlag>();
    }

    static GameObject Skull()
    {
        var boss = Prefab<skull>("Skull");
        boss.tag = "skull";
        boss.lifeBarco = 1;
        boss.RealLife = 100;
        // The AI component is added disabled, so the engine sends it no Start or Update until
        // something enables it.
        boss.gameObject.AddComponent<AI>().enabled = false;
        Hull(boss.gameObject);
        var gun = Child<SkullSpawner>(boss, "SkullGun", new Vector3(0, 0, 0.8f));
        gun.gameObject.AddComponent<LookAtPlayer>();
        var shot = Prefab<DeTiro>("SkullShot");
        Box(shot.gameObject, Vector3.one * 0.3f).isTrigger = true;
        shot.ExplosionPrefab = Effect("SkullShot.Explosion", false, false);
        gun.SpawnPrefab = shot.gameObject;
        return boss.gameObject;
    }

    static DpadAxis Axis(string name, Rect rect)
    {
        var axis = new DpadAxis { ContainedAxis = new VirtualAxis(name) };
        axis.RectTransform = Make<RectTransform>("Dpad." + name + "Rect");
        axis.RectTransform.rect = rect;
        axis.TumbRectTransform = Make<RectTransform>("Dpad." + name + "Thumb");
        return axis;
    }

    /// <summary>Fills a HUD script and tags its UI fields, and its empty panels, UI.</summary>
    static void TagUI(MonoBehaviour hud)
    {
        Fill(hud);
        // Each public field is walked, arrays element by element. A UnityEngine.UI component tags
        // its own object, and a GameObject whose only component is its Transform counts as an
        // empty panel and is tagged too; anything else is left alone. So player.SharedCamera, a
        // Camera, keeps its tag, and player.BolhaObj, which carries Bolha and a BoxCollider, is
        // not tagged.
        foreach (var field in hud.GetType().GetFields())
            foreach (object value in field.FieldType.IsArray ? ((System.Array)field.GetValue(hud)).Cast<object>() : new[] { field.GetValue(hud) })
            {
                var g = value as GameObject;
                if (value is Component && value.GetType().Namespace == "UnityEngine.UI") g = ((Component)value).gameObject;
                else if (g != null && g.GetComponents<Component>().Length > 1) g = null;
                if (g != null) g.tag = "UI";
            }
    }
}
