/*
 * Plays whole rounds of the Game scene. Prefs are set before loading, boats are either placed by
 * hand or left to the wave spawner, and long waits let waves, enemy fire, the boss and the
 * end-of-round results run on their own timers. BattleStats keeps its counters in static fields,
 * so tests write hKill and the others directly to reach thresholds. Results then ends the round
 * with Back_ and waits until scoring is finished. Where a kill's outcome involves chance,
 * UnityEngine.Random is seeded first so the drops repeat.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : Play
{
    /// <summary>
    /// The selector picks any of the spawner's boat prefabs to place at z, facing -z toward the
    /// player.
    /// </summary>
    static AI Place(System.Func<respawn, GameObject> prefab, float z)
    {
        var boat = (GameObject)Object.Instantiate(prefab(Find<respawn>()), new Vector3(0, 0.5f, z), Quaternion.Euler(0, 180, 0));
        return boat.GetComponent<AI>();
    }

    /// <summary>
    /// Prefs must be written before Load so the scene can read them during start-up.
    /// </summary>
    static void LoadGame(params (string key, int value)[] prefs)
    {
        foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
        Load("Game");
    }

    static GameObject[] Clones(string name) { return Engine.Live().Where(g => g.name == name + "(Clone)").ToArray(); }

    /// <summary>
    /// Boats are found by the AI tag, not by clone name, so both spawned and placed boats of every
    /// type are counted.
    /// </summary>
    static GameObject[] Boats() { return Engine.Live().Where(g => g.tag == "AI").ToArray(); }

    /// <summary>
    /// The counters are written after the round's first step. The 11.5-second wait then covers the
    /// whole result sequence before the component is read.
    /// </summary>
    static BattleStats Results(int difficulty, int kills, int coled = 0, int hit = 0, int damage = 0, int errou = 0)
    {
        LoadGame(("difficulty", difficulty));
        Wait(Host.Step);
        BattleStats.hKill = kills;
        BattleStats.hColed = coled;
        BattleStats.hHit = hit;
        BattleStats.hDamage = damage;
        BattleStats.hErrou = errou;
        Press("BattleStats.Back_");
        Wait(11.5f);
        return Find<BattleStats>();
    }

    [Fact]
    public void J05_BuffInGame()
    {
        PlayerPrefs.SetFloat("TimeBuff", 0.03f);
        LoadGame(("buff", 2), ("difficulty", 1));
        var stats = Find<BattleStats>();
        Wait(1);
        Assert.Equal("20%", stats.BuffPercentText.text);
        Assert.True(stats.BuffImage.enabled);
        // The buff timer falls by 0.01 per second, so 0.03 becomes 0.02 after one second. It
        // reaches 0 near three seconds, when the buff is cleared and its image hidden.
        Assert.Equal(0.02f, PlayerPrefs.GetFloat("TimeBuff"), 4);
        Wait(2.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("buff"));
        Assert.Equal("00%", stats.BuffPercentText.text);
        Assert.False(stats.BuffImage.enabled);
        BattleStats.hKill = 16;
        Press("BattleStats.Back_");
        Wait(11.5f);
        // Sixteen kills with no buff give 2 xp, and the kill counter keeps its value after
        // scoring.
        Assert.Equal(2, PlayerPrefs.GetInt("xp"));
        Assert.Equal("+2XP", stats.XpGainText.text);
        Assert.Equal(16, BattleStats.hKill);
    }

    [Fact]
    public void J19_Waves()
    {
        PlayerPrefs.SetString("primeirajogada", "none");
        LoadGame(("difficulty", 1));
        // With the tutorial marked done, no boat exists for the first six seconds. The first
        // appears at about 6.1 seconds near z 12, and the second six seconds later.
        Wait(6);
        Assert.Empty(Boats());
        Wait(0.1f);
        Assert.InRange(Boats().Single().transform.position.z, 11.9f, 12);
        Wait(5.9f);
        Assert.Single(Boats());
        Wait(0.1f);
        Assert.Equal(2, Boats().Length);
        Wait(30);
        Assert.Equal(new[] { "BarcoEscuna", "BarcoEscuna", "BarcoEscuna", "BarcoEscuna", "BarcoLancha" }, Boats().Select(g => g.name.Replace("(Clone)", "")));
        // By 42.1 seconds five boats are out: four schooners and then a launch, and quantidade
        // matches that count.
        Assert.Equal(5, respawn.quantidade);
    }

    [Fact]
    public void J20_EnemyBoats()
    {
        LoadGame(("optimizationAI", 1), ("difficulty", 1), ("lvl", 2), ("att", 5));
        var player = Find<Player>();
        AI boat = Place(r => r.BarcoTitan, 10);
        Wait(1);
        // The titan moves about one unit per second toward the player and faces -z. With
        // optimizationAI on, its renderer is off while it is far away and turns on once it stops
        // near z 4.
        Assert.InRange(boat.transform.position.z, 8.9f, 9.1f);
        Assert.True(Vector3.Dot(boat.transform.forward, -Vector3.forward) > 0.999f);
        Assert.False(boat.GetComponent<Renderer>().enabled);
        Wait(5.5f);
        Assert.Equal(4, boat.transform.position.z, 2);
        Assert.True(boat.GetComponent<Renderer>().enabled);
        // Seeding the random state makes the drop after the kill repeatable.
        UnityEngine.Random.InitState(3);
        Press("TurretControl.Fire");
        Wait(1);
        Assert.True(boat.isDead);
        Assert.False(boat.GetComponent<NavMeshAgent>().enabled);
        Assert.Equal(1, BattleStats.hKill);
        Assert.Equal(0.2f, player.power, 4);
        Assert.True(PlayerPrefs.HasKey("QUEST_0"));
        // A kill turns off navigation, adds 0.2 power, writes QUEST_0, drops one life pickup and
        // gives one extra bubble (2 to 3). The wreck is removed between 9.9 and 10.7 seconds after
        // the kill.
        Assert.Single(Clones("LifePickup"));
        Assert.Equal(3, player.Bolha);
        Wait(8.9f);
        Assert.True(boat);
        Wait(0.8f);
        Assert.False(boat);
    }

    [Fact]
    public void J21_EnemyShots()
    {
        LoadGame(("difficulty", 1));
        Place(r => r.BarcoPapelao, 6);
        Place(r => r.BarcoEscuna, 16);
        Place(r => r.BarcoEscuna, 60);
        Wait(5.02f);
        Assert.Equal(3, Clones("EnemyShot").Length);
        Wait(1.3f);
        // All three boats fire at about five seconds. 1.3 seconds later one shot has cost 9 life,
        // and two have left hit particles and sounds.
        Assert.Equal(91, Player.vLife);
        Assert.Equal(1, BattleStats.hDamage);
        Assert.Equal(2, Clones("EnemyShot.TiroParticle").Length);
        Assert.Equal(2, Clones("EnemyShot.wHit").Length);
        GameObject shot = Clones("EnemyShot").Single();
        Wait(3);
        // The far shot keeps going: it is near z 39.2 three seconds later and gone within four
        // more. Life is then 82, so another 9 has been lost.
        Assert.Equal(39.2f, shot.transform.position.z, 1);
        Wait(4);
        Assert.False(shot);
        Assert.Equal(82, Player.vLife);
    }

    [Theory]
    [InlineData(1, 0, 1, 91)]
    [InlineData(2, 3, 4, 87)]
    [InlineData(3, 5, 5, 80)]
    [InlineData(1, 5, 5, 100)]
    public void EnemyShotDamageByDifficultyDefenceAndLevel(int difficulty, int def, int lvl, int life)
    {
        // One shot from the cardboard boat costs 9 life at difficulty 1 with def 0 and lvl 1. It
        // costs 13 at difficulty 2 with def 3 and lvl 4, 20 at difficulty 3 with def 5 and lvl 5,
        // and nothing at difficulty 1 with def 5 and lvl 5. The hit is still counted in hDamage
        // when it does no damage.
        LoadGame(("difficulty", difficulty), ("def", def), ("lvl", lvl));
        Place(r => r.BarcoPapelao, 6);
        Wait(6);
        Assert.Equal(life, Player.vLife);
        Assert.Equal(1, BattleStats.hDamage);
    }

    [Fact]
    public void J25_TargetHud()
    {
        LoadGame(("difficulty", 1));
        var sight = Find<TargetRaycast>();
        AI boat = Place(r => r.BarcoLancha, 8);
        Wait(2.1f);
        // A launch at full health in the sight shows 100%, its name and icon, a full bar in aBar
        // colour, the hit sprite and the hit marker.
        Assert.Equal("100%", sight.rTextLife.text);
        Assert.Equal("Lancha", sight.rNameLife.text);
        Assert.Same(boat.Icon, sight.rPhoton.sprite);
        Assert.Equal(1, sight.BarLife.size);
        Assert.Equal(sight.aBar, sight.BarColor.color);
        Assert.Same(sight.alvo_acerta, sight.TargetImage.sprite);
        Assert.True(sight.HitMarker.activeSelf);
        Assert.False(sight.CrosshairImage.enabled);
        Press("TurretControl.Fire");
        Wait(2.1f);
        // The first hit takes the launch from 100% to 70%, and the bar turns yellow.
        Assert.Equal("70%", sight.rTextLife.text);
        Assert.Equal(Color.yellow, sight.BarColor.color);
        Press("TurretControl.Fire");
        Wait(0.9f);
        // Just after the second shot, the sight shows the miss sprite and the crosshair, with no
        // stars lit.
        Assert.Same(sight.alvo_errar, sight.TargetImage.sprite);
        Assert.False(sight.HitMarker.activeSelf);
        Assert.True(sight.CrosshairImage.enabled);
        Assert.False(sight.Star.enabled || sight.Star2.enabled);
        Wait(1.3f);
        Press("TurretControl.Fire");
        Wait(0.8f);
        Assert.Equal("10%", sight.rTextLife.text);
        Assert.Equal(Color.red, sight.BarColor.color);
        Assert.Same(sight.alvo_acerta, sight.TargetImage.sprite);
        // By the third shot life has dropped to 10%, the bar is red and two of the three stars are
        // lit.
        Assert.Equal(new[] { true, true, false }, new[] { sight.Star, sight.Star2, sight.Star3 }.Select(i => i.enabled));
    }

    [Fact]
    public void J26_BoatInfo()
    {
        LoadGame(("lvl", 2), ("att", 3), ("def", 4));
        var info = Find<Info>();
        Place(r => r.BarcoLancha, 8);
        Wait(0.1f);
        Press("Info.ShowInfo");
        Wait(Host.Step);
        Assert.True(info.InfoPanel.activeSelf);
        // For a launch, with these prefs, the panel shows profile 3, its name and description, two
        // stars, defence 240 and attack 8.
        Assert.Same(info.perfil[3], info.IconImage.sprite);
        Assert.Equal("Lancha", info.NameText.text);
        Assert.Equal("Lancha veloz", info.DescriptionText.text);
        Assert.Equal(new[] { true, true, false }, info.Star.Skip(1).Select(i => i.enabled));
        Assert.Equal("Defesa: 240", info.DefenseText.text);
        Assert.Equal("Ataque: 8", info.AttackText.text);
        Press("Info.ShowInfo");
        Wait(Host.Step);
        Assert.False(info.InfoPanel.activeSelf);
    }

    [Fact]
    public void J27_Boss()
    {
        LoadGame(("difficulty", 1));
        var arrival = Find<RespawnSkull>();
        var music = Find<ambient>();
        var sight = Find<TargetRaycast>();
        Wait(Host.Step);
        BattleStats.hKill = 31;
        // With hKill at 31, the boss appears between 50.0 and 50.1 seconds. Sunlight drops to 0,
        // the boss camera takes depth 10, the shield shows and the ambient music stops.
        Wait(49.9f);
        Assert.Empty(Clones("Skull"));
        Assert.True(music.AmbientSource.isPlaying);
        Wait(0.1f);
        var boss = Clones("Skull").Single().GetComponent<skull>();
        Assert.Equal(0, arrival.sun.intensity);
        Assert.Equal(10, arrival.SkullCamera.depth);
        Assert.True(arrival.ShieldObject.activeSelf);
        Assert.False(music.AmbientSource.isPlaying);
        Host.Tap(10, 10);
        // A tap ends the arrival view: the camera drops to depth -1, the shield hides and the boss
        // bar shows.
        Assert.Equal(-1, arrival.SkullCamera.depth);
        Assert.False(arrival.ShieldObject.activeSelf);
        Assert.True(sight.BarBoss.activeSelf);
        Wait(5.5f);
        Assert.InRange(boss.transform.position.z, 6.4f, 6.6f);
        Assert.True(Vector3.Dot(boss.transform.forward, -Vector3.forward) > 0.999f);
        // The boss reaches about z 6.5 in 5.5 seconds and has already cost 10 life by then. The
        // night light comes on within five more seconds.
        Assert.Equal(90, Player.vLife);
        Assert.False(arrival.NightLight.enabled);
        Wait(5);
        Assert.True(arrival.NightLight.enabled);
        Press("TurretControl.Fire");
        Wait(1);
        // One bullet takes the boss from 100 to 99 RealLife, and the boss bar reads 0.99.
        Assert.Equal(99, boss.RealLife);
        Assert.Equal(0.99f, sight.barSkull.size, 4);
        boss.lifeBarco = 0.01f;
        Wait(1.1f);
        Press("TurretControl.Fire");
        Wait(1);
        Assert.False(RespawnSkull.IsSkull);
        Assert.True(Player.isdead);
        Assert.Equal(32, BattleStats.hKill);
        // Killing the boss ends the round. The boss flag clears, the player is marked dead and
        // kills become 32. It pays 25 xp and 5 cash at once and writes QUEST_4, the music resumes,
        // and the result screen later adds 3 more xp.
        Assert.Equal(new[] { 25, 5 }, new[] { PlayerPrefs.GetInt("xp"), PlayerPrefs.GetInt("cash") });
        Assert.True(PlayerPrefs.HasKey("QUEST_4"));
        Assert.True(music.AmbientSource.isPlaying);
        Wait(11.5f);
        Assert.Equal(28, PlayerPrefs.GetInt("xp"));
    }

    [Fact]
    public void J28_ExtraGuns()
    {
        LoadGame(("GUN_0", 1), ("GUN_1", 1));
        var guns = Find<GunActivator>().Guns;
        Wait(Host.Step);
        Assert.True(guns[0].activeSelf && guns[1].activeSelf);
        Wait(3.1f);
        // With both guns owned and equipped, one gun fires a single bullet at x 0.5 about every
        // three seconds. The other, at x -0.5, has fired nothing by 9.9 seconds and then fires 10
        // to 12 bullets within 0.3 seconds, none of which counts as a miss.
        Assert.Equal(0.5f, Clones("Bullet").Single().transform.position.x);
        Wait(3.1f);
        Assert.Equal(2, Clones("Bullet").Count(g => g.transform.position.x == 0.5f));
        Wait(3.7f);
        Assert.DoesNotContain(Clones("Bullet"), g => g.transform.position.x == -0.5f);
        int missed = BattleStats.hErrou;
        Wait(0.2f);
        Wait(0.1f);
        Assert.InRange(Clones("Bullet").Count(g => g.transform.position.x == -0.5f), 10, 12);
        Assert.Equal(missed, BattleStats.hErrou);
        Press("BattleStats.Back_");
        Wait(8.1f);
        // After Back_, bullets already in flight are gone within 8.1 seconds.
        Assert.Empty(Clones("Bullet"));
    }

    [Fact]
    public void J29_RoundResults()
    {
        LoadGame(("difficulty", 1));
        var stats = Find<BattleStats>();
        Place(r => r.BarcoPapelao, 5);
        Wait(2.1f);
        Assert.Equal("1", stats.LevelText.text);
        // The fps label reads 50.0fps.
        Assert.Equal("50.0fps", stats.FPS.text);
        Press("TurretControl.Fire");
        Wait(1);
        Press("BattleStats.Back_");
        Wait(4.9f);
        int hidden = Engine.Live().Count(g => g.tag == "UI" && !g.activeSelf);
        Assert.False(stats.Result.activeSelf);
        Wait(0.12f);
        // The result panel appears between 4.9 and 5.02 seconds after Back_, with its camera at
        // depth 5. 0.4 seconds later, 17 more UI-tagged objects are hidden.
        Assert.True(stats.Result.activeSelf);
        Assert.Equal(5, stats.ResultCamera.depth);
        Wait(0.4f);
        Assert.Equal(hidden + 17, Engine.Live().Count(g => g.tag == "UI" && !g.activeSelf));
        Assert.False(stats.Damge.activeSelf);
        Wait(6);
        // One kill and no damage score 2 with D grades, and the record becomes 2. No cash panel
        // appears, and the date label ends with the current year.
        Assert.Equal(new[] { "0", "D", "1", "D", "Nota: 2", "D", "2" }, new[] { stats.DamageText, stats.DamageClassText, stats.KillText, stats.KillClassText, stats.ScoreText, stats.GradeText, stats.RecordText }.Select(t => t.text));
        Assert.True(stats.Damge.activeSelf && stats.Kill.activeSelf && stats.Reload.activeSelf && stats.MenuButton.activeSelf);
        Assert.False(stats.CashPanel.activeSelf);
        Assert.Equal(System.DateTime.Now.Year.ToString(), stats._date.text.Split(' ').Last());
        // Novamente reloads Game, and Menu returns to the menu.
        Press("BattleStats.Novamente");
        Wait(Host.Step);
        Assert.Equal("Game", Engine.scene);
        Press("BattleStats.Menu");
        Wait(Host.Step);
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void J30_FirstPlayTutorial()
    {
        LoadGame(("difficulty", 1));
        var tutorial = Find<welcome>();
        Wait(2);
        Assert.True(tutorial.painelWelcome.activeSelf);
        // The welcome background fades in to about 0.8 alpha in two seconds and reaches full alpha
        // after continuing.
        Assert.InRange(tutorial.background.color.a, 0.8f, 0.81f);
        Press("welcome.conti");
        Press("welcome.slide");
        Press("welcome.slide");
        Wait(2);
        // Two slide presses show slide 2 and hide the continue panel, and a third wraps back to
        // slide 0 and shows it again. While the tutorial is open, primeirajogada is not written
        // and no boat spawns.
        Assert.Same(tutorial.slides[2], tutorial.slideImage.sprite);
        Assert.InRange(tutorial.background.color.a, 0.99f, 1);
        Assert.False(tutorial.painelContinue.activeSelf);
        Assert.False(PlayerPrefs.HasKey("primeirajogada"));
        Press("welcome.slide");
        Wait(Host.Step);
        Assert.Same(tutorial.slides[0], tutorial.slideImage.sprite);
        Assert.True(tutorial.painelContinue.activeSelf);
        Assert.Empty(Boats());
        Press("welcome.conti");
        Wait(6.1f);
        Assert.False(tutorial.painelWelcome.activeSelf);
        // Continuing stores primeirajogada as none, and the first wave arrives within 6.1 seconds.
        // A restart does not show the welcome again.
        Assert.Equal("none", PlayerPrefs.GetString("primeirajogada"));
        Assert.Single(Boats());
        Press("BattleStats.Novamente");
        Wait(0.1f);
        Assert.False(Find<welcome>().painelWelcome.activeSelf);
    }

    [Fact]
    public void J31_LifetimesAndOptimisation()
    {
        LoadGame(("optimizationObj", 1), ("optimizationAI", 0), ("difficulty", 1));
        var scenery = Find<Otimization>().obj;
        AI boat = Place(r => r.BarcoPapelao, 5);
        Wait(Host.Step);
        // With optimizationObj at 1, the objects named Particles and HardScenery are gone after
        // the first step.
        Assert.Null(GameObject.Find("Particles"));
        Assert.Null(GameObject.Find("HardScenery"));
        Wait(2.1f);
        UnityEngine.Random.InitState(3);
        Press("TurretControl.Fire");
        Wait(0.6f);
        var sound = Clones("Bullet.wHit").Single().GetComponent<wHit>();
        // The hit sound plays its own clip with CanPlay cleared, and the object is gone 0.6
        // seconds after the effect frames.
        Assert.True(sound.Source.isPlaying && !sound.CanPlay);
        Assert.Same(sound.clip, sound.Source.clip);
        int effectFrames = 0;
        for (int i = 0; i < 30; i++, Wait(Host.Step)) effectFrames += Clones("PickupEffect").Length;
        // The pickup effect exists in only one of 30 frames.
        Assert.Equal(1, effectFrames);
        Wait(0.6f);
        Assert.False(sound);
        Assert.Single(Clones("Bullet.WaterParticle"));
        Wait(0.9f);
        Assert.Empty(Clones("Bullet.WaterParticle"));
        Wait(7.8f);
        Assert.True(boat);
        Wait(0.1f);
        Assert.False(boat);
        Assert.True(scenery.All(g => g.activeSelf));
        for (int i = 0; i < 60; i++) Engine.Frame(0.05f);
        // Sixty frames of 0.05 seconds, three seconds in all, turn off every object in the scenery
        // list.
        Assert.DoesNotContain(scenery, g => g.activeSelf);
        Load("h1z1");
        Press("s0menu.SelectNivel", 0);
        Press("s0menu.Dificuldade", 1);
        Wait(Host.Step);
        Transform spinner = Find<loding>().transform;
        Wait(Host.Step);
        // The loading spinner turns about -1.9 degrees per step, so it reads about 358.1.
        Assert.InRange(spinner.eulerAngles.z, 358, 358.2f);
    }

    [Theory]
    [InlineData(60, 10, 12, 5, 2, "S", "C", "S", 1313)]
    [InlineData(10, 10, 8, 20, 10, "B", "C", "A", 150)]
    [InlineData(20, 5, 3, 30, 1, "B", "B", "D", 129)]
    [InlineData(20, 10, 5, 30, 1, "B", "B", "A", 269)]
    [InlineData(0, 0, 3, 40, 3, "D", "D", "D", 43)]
    public void GradesAndScore(int kills, int coled, int hit, int damage, int errou, string damageClass, string killClass, string grade, int score)
    {
        // Level 5 with 800 xp keeps level changes out of the results. In the last row, no kills, 3
        // hits, 40 damage and 3 misses score 43 with D grades. In every row the record equals the
        // score.
        PlayerPrefs.SetInt("lvl", 5);
        PlayerPrefs.SetInt("xp", 800);
        var stats = Results(1, kills, coled, hit, damage, errou);
        Assert.Equal(new[] { damageClass, killClass, grade, "Nota: " + score, score.ToString() }, new[] { stats.DamageClassText, stats.KillClassText, stats.GradeText, stats.ScoreText, stats.RecordText }.Select(t => t.text));
    }

    [Theory]
    [InlineData(1, 25, 5)]
    [InlineData(1, 26, 6)]
    [InlineData(2, 12, 5)]
    [InlineData(2, 13, 6)]
    [InlineData(3, 9, 6)]
    public void CashPastKillsOnceARound(int difficulty, int kills, int cash)
    {
        // Cash rises by 1 once kills pass 25 at difficulty 1 or 12 at difficulty 2, while 9 kills
        // already pay at difficulty 3. The cash panel shows only when something was paid.
        PlayerPrefs.SetInt("cash", 5);
        var stats = Results(difficulty, kills);
        Assert.Equal(cash, PlayerPrefs.GetInt("cash"));
        Assert.Equal(cash > 5, stats.CashPanel.activeSelf);
    }

    [Theory]
    [InlineData(1, 99, 0, 1, 99)]
    [InlineData(1, 250, 0, 3, 250)]
    [InlineData(1, 99, 10, 2, 100)]
    [InlineData(4, 799, 0, 4, 799)]
    [InlineData(4, 800, 0, 5, 800)]
    [InlineData(5, 800, 0, 5, 800)]
    public void LevelUpAtThresholds(int lvl, int xp, int kills, int newLvl, int newXp)
    {
        // Level 2 starts at 100 xp, reached here as 99 plus the 1 from 10 kills. 250 xp goes
        // straight to level 3, level 5 starts at 800, and level 5 is the cap.
        PlayerPrefs.SetInt("lvl", lvl);
        PlayerPrefs.SetInt("xp", xp);
        var stats = Results(1, kills);
        Assert.Equal(new[] { newLvl, newXp }, new[] { PlayerPrefs.GetInt("lvl"), PlayerPrefs.GetInt("xp") });
        Assert.Equal(newLvl.ToString(), stats.LevelText.text);
    }

    [Theory]
    [InlineData(19, "")]
    [InlineData(20, "1")]
    [InlineData(30, "12")]
    [InlineData(150, "123")]
    public void QuestsUnlockedByKills(int kills, string quests)
    {
        Results(1, kills);
        // QUEST_1 unlocks at 20 kills, QUEST_2 by 30 and QUEST_3 by 150. QUEST_4 is not among them
        // here.
        Assert.Equal(quests, string.Concat("1234".Where(q => PlayerPrefs.HasKey("QUEST_" + q))));
    }

    [Fact]
    public void NoWavesBeforeTutorialOrWhileBossIsOut()
    {
        LoadGame(("difficulty", 1));
        Wait(Host.Step);
        BattleStats.hKill = 31;
        Wait(30);
        // No waves start before the tutorial is finished, even with hKill at 31.
        Assert.Empty(Boats());
        Press("welcome.slide");
        Press("welcome.conti");
        Wait(19);
        AI[] boats = Boats().Select(g => g.GetComponent<AI>()).ToArray();
        Assert.Equal(3, boats.Length);
        Wait(1.1f);
        Assert.True(RespawnSkull.IsSkull);
        // About 20 seconds after the tutorial closes, the boss flag is set and the three boats
        // already out are all dead. No more boats spawn while the boss is out, and quantidade
        // returns to 0.
        Assert.All(boats, boat => Assert.True(boat.isDead));
        Wait(12);
        Assert.Empty(Boats());
        Assert.Equal(0, respawn.quantidade);
    }
}
