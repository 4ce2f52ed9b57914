/*
 * Exercises the Game scene piece by piece. Boats and projectiles are placed at chosen distances
 * along z in front of the player at the origin, the clock is advanced with Wait, and the
 * assertions then read health, power, counters and UI. Boat and Spawn build objects from prefabs
 * held by the scene's spawner, turret and player, so Load("Game") must run first. Several expected
 * numbers depend on PlayerPrefs keys written before loading, such as vel, lvl and att.
 */
using System.Linq;
using CnControls;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// Types 1 to 4 select BarcoPapelao, BarcoEscuna, BarcoLancha and BarcoTitan in that order. Any
    /// other value falls outside the array and throws. The 180-degree yaw makes the boat face -z,
    /// toward the player.
    /// </summary>
    static AI Boat(int type, float z)
    {
        var spawner = Find<respawn>();
        GameObject prefab = new[] { spawner.BarcoPapelao, spawner.BarcoEscuna, spawner.BarcoLancha, spawner.BarcoTitan }[type - 1];
        return ((GameObject)Object.Instantiate(prefab, new Vector3(0, 0.5f, z), Quaternion.Euler(0, 180, 0))).GetComponent<AI>();
    }

    static GameObject Spawn(GameObject prefab, float z)
    {
        return (GameObject)Object.Instantiate(prefab, new Vector3(0, 0.5f, z), Quaternion.identity);
    }

    /// <summary>
    /// Unity adds "(Clone)" to the names of instantiated copies, so only spawned instances are
    /// counted, not prefabs or objects placed in the scene.
    /// </summary>
    static int Count(string name) { return Engine.Live().Count(g => g.name == name + "(Clone)"); }

    [Fact]
    public void J11_Options()
    {
        Load("Game");
        Wait(Host.Step);
        var options = Find<OptionsMenu>();
        Assert.True(options.OptionsPanel.activeSelf);
        Assert.False(options.OptionsFrame.enabled);
        Assert.True(options.h0Toggle.isOn && options.h1Toggle.isOn && options.h2Toggle.isOn);
        options.h1Toggle.isOn = false;
        Press("OptionsMenu.ApplyAndPlay");
        Wait(Host.Step);
        // The three toggles map in order to optimizationObj, optimizationAI and optimizationWater.
        // Turning off only the middle one stores 1, 0, 1.
        Assert.Equal(new[] { 1, 0, 1 }, new[] { "optimizationObj", "optimizationAI", "optimizationWater" }.Select(k => PlayerPrefs.GetInt(k)));
        // Applying reloads the scene, so the component is looked up again before its panel is
        // read.
        options = Find<OptionsMenu>();
        Wait(Host.Step);
        Assert.Equal("Game", Engine.scene);
        Assert.False(options.OptionsPanel.activeSelf);
        Assert.True(options.OptionsFrame.enabled);
        Assert.False(options.h1Toggle.isOn);
        options.h1Toggle.isOn = true;
        Press("OptionsMenu.ToggleOptions");
        Wait(Host.Step);
        Assert.True(options.OptionsPanel.activeSelf);
        // After reopening, the toggle reads false even though it was set true just before.
        // Reopening therefore reloads the stored value and drops edits that were never applied.
        Assert.False(options.h1Toggle.isOn);
        Press("OptionsMenu.ApplyAndPlayPhase2");
        Wait(Host.Step);
        Assert.Equal("GameFase2", Engine.scene);
    }

    [Fact]
    public void J14_Steering()
    {
        // With vel at 2 the boat moves about 7 units per second: one second of full Vertical input
        // leaves z between 6.8 and 7.1.
        PlayerPrefs.SetInt("vel", 2);
        Load("Game");
        Transform boat = Find<Player>().transform;
        Wait(0.1f);
        Host.Run("hold Vertical 1");
        Wait(1);
        Assert.InRange(boat.position.z, 6.8f, 7.1f);
        Assert.InRange(boat.position.x, -0.01f, 0.01f);
        Host.Run("hold Vertical 0");
        Host.Run("hold Horizontal 1");
        Wait(1);
        // One second of full Horizontal input turns the boat 10 degrees. The touch axis then adds
        // 15 more in the next second, reaching 25.
        Assert.InRange(boat.eulerAngles.y, 9.9f, 10.1f);
        Host.Run("hold Horizontal 0");
        Host.Run("hold TouchHorizontal 1");
        Wait(1);
        Assert.InRange(boat.eulerAngles.y, 24.9f, 25.1f);
        Vector3 before = boat.position;
        float turned = boat.eulerAngles.y;
        // With life at zero, throttle and steering no longer move or turn the boat.
        Player.vLife = 0;
        Host.Run("hold Vertical 1");
        Wait(1);
        Assert.Equal(turned, boat.eulerAngles.y);
        Assert.Equal(before.z, boat.position.z);
    }

    [Fact]
    public void J15_Dpad()
    {
        Load("Game");
        Transform boat = Find<Player>().transform;
        DpadAxis[] axes = Find<Dpad>().DpadAxis;
        Wait(0.1f);
        Input.SetMouse(true, new Vector3(150, 250, 0));
        Wait(0.5f);
        Input.SetTouches(new Touch { fingerId = 3, position = new Vector2(150, 250), phase = TouchPhase.Ended });
        Wait(0.5f);
        Input.SetTouches();
        // A mouse press and an ended touch at the same screen point both push the vertical pad
        // axis to 1, with its thumb 100 up. At the default speed the boat covers about 5 units
        // here, compared with 7 when vel is 2.
        Assert.Equal((1f, 100f), (axes[0].ContainedAxis.Value, axes[0].TumbRectTransform.anchoredPosition.y));
        Assert.InRange(boat.position.z, 4.8f, 5.1f);
        Assert.InRange(boat.position.x, -0.01f, 0.01f);
        Input.SetMouse(false, new Vector3(150, 250, 0));
        Wait(0.04f);
        Vector3 stopped = boat.position;
        Input.SetMouse(true, new Vector3(50, 150, 0));
        Wait(1);
        Input.SetMouse(false, new Vector3(50, 150, 0));
        Assert.Equal(-1, axes[1].ContainedAxis.Value);
        // One second at axis -1 leaves the yaw near 352.15, a turn of about 7.85 degrees to the
        // left.
        Assert.InRange(boat.eulerAngles.y, 352.1f, 352.2f);
        Wait(0.04f);
        Assert.Equal((0f, 0f), (axes[1].ContainedAxis.Value, axes[1].TumbRectTransform.anchoredPosition.x));
        float turned = boat.eulerAngles.y;
        Wait(0.5f);
        // After release, the axis and thumb return to zero within one frame, and the boat neither
        // drifts nor keeps turning.
        Assert.Equal((stopped, turned), (boat.position, boat.eulerAngles.y));
    }

    [Fact]
    public void J16_FollowCamera()
    {
        Load("Game");
        Wait(Host.Step);
        Find<Player>().transform.rotation = Quaternion.Euler(0, 90, 0);
        Wait(4);
        Transform view = Camera.main.transform;
        Assert.InRange(view.position.x, -15.1f, -14.9f);
        Assert.InRange(view.position.y, 5.4f, 5.6f);
        Assert.InRange(view.position.z, -0.1f, 0.1f);
        // With the boat turned to face +x, the camera settles within four seconds about 15 units
        // behind it and 5.5 up. It aims at the point 0.5 above the origin.
        Assert.True(Vector3.Dot(view.forward, (new Vector3(0, 0.5f, 0) - view.position).normalized) > 0.999f);
    }

    [Fact]
    public void J17_TurretAndBullets()
    {
        Load("Game");
        var turret = Find<TurretControl>();
        // Firing only works after about two seconds into the round. FireCooldownAndPowerCost
        // presses at 1.9 seconds and gets nothing.
        Wait(2.1f);
        Assert.Equal(Color.white, turret.FireButton.colors.normalColor);
        Press("TurretControl.Fire");
        Assert.True(turret.TurretAudio.isPlaying);
        Assert.Same(turret.wHit, turret.TurretAudio.clip);
        Wait(Host.Step);
        // The second press falls inside the cooldown, so there is still one bullet. hHit counts
        // the shot, and the button fades to half alpha.
        Press("TurretControl.Fire");
        Wait(Host.Step);
        Assert.Equal(1, Count("Bullet"));
        Assert.Equal(1, BattleStats.hHit);
        Assert.Equal(0.5f, turret.FireButton.colors.normalColor.a);
        Wait(4);
        // A bullet travelling alone is near z 15.8 after four seconds and gone after eight.
        Assert.InRange(GameObject.Find("Bullet(Clone)").transform.position.z, 15.7f, 15.9f);
        Wait(4);
        Assert.Equal(0, Count("Bullet"));

        AI boat = Boat(2, 4);
        Press("TurretControl.Fire");
        Wait(1);
        // One bullet leaves a type-2 boat at 0.6 life and RealLife 60. It counts in hColed,
        // removes the bullet and adds nothing to hErrou.
        Assert.Equal(0.6f, boat.lifeBarco, 4);
        Assert.Equal(60, boat.RealLife);
        Assert.Equal(1, BattleStats.hColed);
        Assert.Equal(0, Count("Bullet"));
        Assert.Equal(2, BattleStats.hHit);
        Assert.Equal(0, BattleStats.hErrou);
    }

    [Fact]
    public void J18_SpecialPower()
    {
        Load("Game");
        var turret = Find<TurretControl>();
        var player = Find<Player>();
        AI boat = Boat(2, 4);
        Wait(Host.Step);
        player.power = 0.6f;
        Wait(Host.Step);
        Assert.Equal(Color.green, turret.btPower.color);
        // The special shot costs 0.5 power, so 0.6 drops to 0.1, and the button goes from green
        // back to white. The PowerShot object is still alive after hitting a type-2 boat, which is
        // left at 0.2.
        Press("TurretControl.SpecialPower");
        Assert.Same(turret.pow03r, turret.TurretAudio.clip);
        Assert.Equal(0.1f, player.power, 4);
        Wait(1);
        Assert.Equal(Color.white, turret.btPower.color);
        Assert.Equal(0.2f, boat.lifeBarco, 4);
        Assert.Equal(20, boat.RealLife);
        Assert.Equal(1, Count("PowerShot"));
    }

    [Fact]
    public void J22_Player()
    {
        Load("Game");
        var player = Find<Player>();
        Wait(Host.Step);
        // A new round starts at 100 life, 3 potions and 2 bubbles. The third drop press does
        // nothing because no bubbles are left.
        Assert.Equal(new[] { "100", "3", "2" }, new[] { player.LifeText.text, player.PotionText.text, player.BolhaText.text });
        Press("Player.SoltarBolha");
        Press("Player.SoltarBolha");
        Press("Player.SoltarBolha");
        Wait(Host.Step);
        Assert.Equal(2, Count("Bolha"));
        Assert.Same(player.dropBolha, player.Sound.clip);
        Assert.Equal(0.5f, player.bolhaimg.color.a);
        Assert.Equal(1f, player.lifeimg.color.a);
        Press("Player.trocar");
        Wait(Host.Step);
        Assert.True(player.PersonalCamera.depth > player.SharedCamera.depth);
        Assert.True(player.alvo.enabled);
        Assert.Same(player.PersonalSprite, player.ViewButton.image.sprite);
        Press("Player.trocar");
        Player.vLife = 25;
        int blinks = 0;
        // At 25 life the death label blinks on for only 2 of 55 steps.
        for (int i = 0; i < 55; i++, Wait(Host.Step)) blinks += player.TDead.enabled ? 1 : 0;
        Assert.Equal(2, blinks);
        Player.vLife = 0;
        Wait(1);
        Assert.True(Player.isdead);
        // Death sinks the boat below -0.4 and turns on blur and bloom. EndGame is still false 4.9
        // seconds after life hits zero and true by 5.1 seconds.
        Assert.True(player.transform.position.y < -0.4f);
        Assert.True(player.SharedCamera.GetComponent<Blur>().enabled && player.PersonalCamera.GetComponent<Bloom>().enabled);
        Wait(3.9f);
        Assert.False(player.EndGame);
        Wait(0.2f);
        Assert.True(player.EndGame);
    }

    [Fact]
    public void J23_BubbleMine()
    {
        Load("Game");
        AI boat = Boat(1, 6);
        Spawn(Find<Player>().BolhaObj, 5.4f);
        Wait(0.1f);
        // A bubble 0.6 in front of a type-1 boat empties its life, pushes it back below z 5.5 and
        // is consumed. Near the player, the same bubble costs 30 life (100 to 70) and pushes the
        // player behind z -0.5.
        Assert.Equal(0, boat.lifeBarco, 4);
        Assert.True(boat.transform.position.z < 5.5f);
        Assert.Equal(0, Count("Bolha"));
        Spawn(Find<Player>().BolhaObj, 0.3f);
        Wait(0.1f);
        Assert.Equal(70, Player.vLife);
        Assert.True(Find<Player>().transform.position.z < -0.5f);
    }

    [Fact]
    public void J24_LifePickup()
    {
        Load("Game");
        AI prefab = Find<respawn>().BarcoPapelao.GetComponent<AI>();
        GameObject pickup = Spawn(prefab._life, 3);
        Wait(0.1f);
        // The pickup drifts toward the player and tilts on z as it moves. Once collected it is
        // destroyed, and potions rise from 3 to 4.
        Assert.True(pickup.transform.position.z < 2.9f);
        Assert.NotEqual(0, pickup.transform.eulerAngles.z);
        Wait(1);
        Assert.False(pickup);
        Assert.Equal(4, Find<Player>().bovLife);
    }

    [Theory]
    [InlineData(1, -1f, 0, 4f, 400)]
    [InlineData(2, 0.2f, 20, 5.2f, 520)]
    [InlineData(3, 0.4f, 40, 5.8f, 580)]
    [InlineData(4, 0.8f, 80, 7f, 700)]
    public void ShotDamageByBoatTypeLevelAndAttack(int type, float bulletLife, int bulletReal, float powerLife, int powerReal)
    {
        // With lvl 2 and att 1, one bullet leaves types 1 to 4 at -1, 0.2, 0.4 and 0.8 life, and
        // RealLife stops at 0 in the negative case. For the power shot at att 3, the boat is reset
        // to 10 and 1000 first. Type 4 ends at 7, which is 3 damage, and RealLife reads 700, not
        // 1000 minus something, so RealLife is recomputed as life times 100.
        PlayerPrefs.SetInt("lvl", 2);
        PlayerPrefs.SetInt("att", 1);
        Load("Game");
        AI hit = Boat(type, 8);
        Spawn(Find<TurretControl>().obj, 6.8f);
        Wait(0.5f);
        Assert.Equal(bulletLife, hit.lifeBarco, 4);
        Assert.Equal(bulletReal, hit.RealLife);
        Assert.Equal(0, Count("Bullet"));

        PlayerPrefs.SetInt("att", 3);
        AI struck = Boat(type, -8);
        struck.lifeBarco = 10;
        struck.RealLife = 1000;
        Spawn(Find<TurretControl>().Power, -9.7f);
        Wait(0.5f);
        Assert.Equal(powerLife, struck.lifeBarco, 4);
        Assert.Equal(powerReal, struck.RealLife);
        Assert.Equal(1, Count("PowerShot"));
    }

    [Fact]
    public void FireCooldownAndPowerCost()
    {
        Load("Game");
        var player = Find<Player>();
        Wait(1.9f);
        Press("TurretControl.Fire");
        Wait(0.04f);
        // At 1.9 seconds the turret is still locked: no bullet appears and no sound plays.
        Assert.Equal(0, Count("Bullet"));
        Assert.False(Find<TurretControl>().TurretAudio.isPlaying);
        player.power = 0.49f;
        // 0.49 power is below the 0.5 cost, so nothing fires. Starting from 1, only two shots fit,
        // leaving 0.
        Press("TurretControl.SpecialPower");
        Assert.Equal(0, Count("PowerShot"));
        player.power = 1;
        Press("TurretControl.SpecialPower");
        Press("TurretControl.SpecialPower");
        Press("TurretControl.SpecialPower");
        Assert.Equal(2, Count("PowerShot"));
        Assert.Equal(0, player.power, 4);
    }

    [Fact]
    public void PotionAtTwentyLife()
    {
        Load("Game");
        var player = Find<Player>();
        Wait(Host.Step);
        Player.vLife = 21;
        Wait(Host.Step);
        // A potion is used automatically only when life reaches 20, not at 21. It adds 20 life (20
        // to 40) and uses one potion (3 to 2).
        Assert.Equal(3, player.bovLife);
        Player.vLife = 20;
        Wait(Host.Step);
        Assert.Equal(40, Player.vLife);
        Assert.Equal(2, player.bovLife);
        Assert.Same(player.useLife, player.Sound.clip);
        player.bovLife = 0;
        // With no potions, or with the player dead, the manual potion button changes neither life
        // nor the potion count.
        Press("Player.zlife");
        Assert.Equal(40, Player.vLife);
        Player.isdead = true;
        player.bovLife = 1;
        Press("Player.zlife");
        Assert.Equal(1, player.bovLife);
    }

    [Theory]
    [InlineData(2, 0.5f, 50)]
    [InlineData(3, 0.7f, 70)]
    [InlineData(4, 0.8f, 80)]
    public void BubbleDamageByType(int type, float life, int real)
    {
        Load("Game");
        AI boat = Boat(type, 6);
        Spawn(Find<Player>().BolhaObj, 5.4f);
        Wait(Host.Step);
        Assert.Equal(life, boat.lifeBarco, 4);
        Assert.Equal(real, boat.RealLife);
    }
}
