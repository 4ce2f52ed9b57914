/*
 * Drives the main menu, level status, upgrade, quest, diamond shop and phase-select screens by
 * pressing their buttons by name. It then reads back both the UI and the PlayerPrefs keys each
 * screen writes. Prefs written before a load decide what a screen shows, and a second Open within
 * the same test sees whatever the first one stored. Advertisement.Result picks the rewarded-ad
 * outcome. Market.PayNext lets the next store purchase complete; without it a purchase is
 * requested but never paid.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Waits one step after loading so start-up code has run before the component is returned.
    /// </summary>
    static T Open<T>(string scene) where T : Object
    {
        Load(scene);
        Wait(Host.Step);
        return Find<T>();
    }

    [Fact]
    public void J03_MenuTitleAndFirstTap()
    {
        var menu = Open<MainMenu>("Menu");
        // The first visit stores novato as 1 and opens the tutorial. The title starts almost
        // transparent, at 0.01 alpha.
        Assert.Equal(1, PlayerPrefs.GetInt("novato"));
        Assert.True(menu.TutorialPanel.activeSelf);
        Assert.Equal(0.01f, menu.title.color.a, 3);
        Assert.Equal("Touch para iniciar", menu.Touch.text);
        Wait(1.02f);
        // The prompt blinks: it clears about a second in and returns one step later. Meanwhile the
        // title fades up to full alpha by about 2.3 seconds.
        Assert.Equal("", menu.Touch.text);
        Wait(Host.Step);
        Assert.Equal("Touch para iniciar", menu.Touch.text);
        Wait(1.2f);
        Assert.Equal(1, menu.title.color.a, 1);
        Host.Tap(10, 10);
        Wait(Host.Step);
        Assert.False(menu.TutorialPanel.activeSelf);
        Assert.True(menu.MainButtons.activeSelf && menu.EmblemPanel.activeSelf && menu.AmmoPanel.activeSelf && menu.Ads.activeSelf && menu.meCash.activeSelf);
        Assert.Equal(("", "jr_2", "jr"), (menu.Touch.text, menu.ShipAnimator.currentState, menu.Ship2Animator.currentState));
        // At level 1 the record is 0, the rank reads Novato and there is no greeting. The emblem
        // sprite index matches the level.
        Assert.Equal(("0", "1", "Novato", ""), (menu.Single.text, menu.LvlText.text, menu.TitleEm0b.text, menu.GreetingText.text));
        Assert.Same(menu.EmblemSprites[1], menu.MenuEmblemImage.sprite);
        Press("MainMenu.ShowTutorial");
        Assert.True(menu.TutorialPanel.activeSelf);

        PlayerPrefs.SetInt("lvl", 2);
        PlayerPrefs.SetInt("rH", 42);
        // The second open finds novato already stored, so no tutorial appears. Level 2 shows
        // Marujo with its greeting, and rH 42 appears as the record.
        menu = Open<MainMenu>("Menu");
        Assert.False(menu.TutorialPanel.activeSelf);
        Assert.Equal(("42", "2", "Marujo", "Oi, Marujo"), (menu.Single.text, menu.LvlText.text, menu.TitleEm0b.text, menu.GreetingText.text));
        Assert.Same(menu.EmblemSprites[2], menu.MenuEmblemImage.sprite);
    }

    [Fact]
    public void J04_MenuButtons()
    {
        PlayerPrefs.SetInt("primeirajogada", 1);
        var menu = Open<MainMenu>("Menu");
        Host.Tap(10, 10);
        // With primeirajogada at 1, the XP buff prompt appears after the tap, and pressing it
        // hides the prompt.
        Assert.True(menu.xpBuff0.activeSelf);
        Press("MainMenu.xPBuff");
        Press("MainMenu.ToggleShop");
        Press("MainMenu.ShowUpgrade");
        Wait(Host.Step);
        Assert.False(menu.xpBuff0.activeSelf);
        // ToggleShop and ShowUpgrade both toggle: the first press opens the shop and the upgrade
        // panel, and the second closes them.
        Assert.Equal("shop_down", menu.aShop.currentState);
        Assert.True(menu.ShopPanel.activeSelf && menu.upgrade.activeSelf);
        Press("MainMenu.ToggleShop");
        Press("MainMenu.ShowUpgrade");
        Wait(Host.Step);
        Assert.Equal("shop_up", menu.aShop.currentState);
        Assert.False(menu.upgrade.activeSelf);
        Press("MainMenu.StartGame");
        Wait(0.04f);
        // Starting shows the progress bar at half within a frame and then moves to h1z1.
        Assert.Equal(0.5f, menu.progress.size);
        Assert.Equal("h1z1", Engine.scene);

        Load("Menu");
        Press("MainMenu.Credits");
        Wait(Host.Step);
        Assert.Equal("Credits", Engine.scene);
        Load("Menu");
        Press("MainMenu.ExitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void J05_RewardedAdBuff()
    {
        var menu = Open<MainMenu>("Menu");
        Host.Tap(10, 10);
        Press("MainMenu.ShowAds");
        // A finished rewarded ad gives buff 1 and a timer of 10. The timer falls by 0.01 per
        // second, reading 9.99 after one second. The label shows buff times 10 percent.
        Assert.Equal((1, 10f), (PlayerPrefs.GetInt("buff"), PlayerPrefs.GetFloat("TimeBuff")));
        Wait(1);
        Assert.Equal(9.99f, PlayerPrefs.GetFloat("TimeBuff"), 4);
        Assert.Equal(("10%", "10%"), (menu.BuffText.text, menu.BuffHudText.text));
        Assert.True(menu.Ads.activeSelf);
    }

    [Fact]
    public void Ads_SkippedFailedCapAt9AndEmptyTimer()
    {
        var menu = Open<MainMenu>("Menu");
        Host.Tap(10, 10);
        Advertisement.Result = ShowResult.Skipped;
        Press("MainMenu.ShowAds");
        // A skipped ad still gives the buff level, but the timer is only 5. A failed ad changes
        // nothing.
        Assert.Equal((1, 5f), (PlayerPrefs.GetInt("buff"), PlayerPrefs.GetFloat("TimeBuff")));
        Advertisement.Result = ShowResult.Failed;
        Press("MainMenu.ShowAds");
        Assert.Equal((1, 5f), (PlayerPrefs.GetInt("buff"), PlayerPrefs.GetFloat("TimeBuff")));

        PlayerPrefs.SetInt("buff", 9);
        Advertisement.Result = ShowResult.Finished;
        Press("MainMenu.ShowAds");
        Wait(Host.Step);
        // At buff 9, another finished ad neither raises the level nor resets the timer. The label
        // reads 90% and the ad button hides.
        Assert.Equal(9, PlayerPrefs.GetInt("buff"));
        Assert.Equal(5, PlayerPrefs.GetFloat("TimeBuff"), 3);
        Assert.Equal("90%", menu.BuffText.text);
        Assert.False(menu.Ads.activeSelf);

        PlayerPrefs.SetFloat("TimeBuff", 0);
        Wait(Host.Step);
        // When the timer reaches 0, the buff is cleared to 0 and the ad button returns.
        Assert.Equal(0, PlayerPrefs.GetInt("buff"));
        Assert.Equal("0%", menu.BuffText.text);
        Assert.True(menu.Ads.activeSelf);
    }

    [Fact]
    public void J06_LevelStatus()
    {
        PlayerPrefs.SetInt("lvl", 3);
        PlayerPrefs.SetInt("xp", 40);
        var level = Open<LevelDisplay>("Menu");
        // Level 3 with 40 xp shows emblem 3, rank Capitão and a bar of 40/500 = 0.08, with the
        // attribute lines as shown and a blue outline.
        Assert.Same(level.EmblemSprites[3], level.EmblemImage.sprite);
        Assert.Equal(new[] { "Capitão", "3", "40", "40/500", "Def: +1 - 3", "Attack: +1 - 3" },
            new[] { level.TitleEm0b.text, level.lvlText.text, level.xpText.text, level.BarProgress.text, level.DefAttributs.text, level.AttckAttributs.text });
        Assert.Equal(40f / 500, level.bar.size);
        Assert.Equal(Color.blue, level.em0bTitleOutline.effectColor);
        Press("LevelDisplay.CloseStatusLevel");
        Wait(Host.Step);
        // CloseStatusLevel toggles: the first press shows the panel, and the second hides it.
        Assert.True(level.StatusPanel.activeSelf);
        Press("LevelDisplay.CloseStatusLevel");
        Wait(Host.Step);
        Assert.False(level.StatusPanel.activeSelf);

        PlayerPrefs.SetInt("lvl", 5);
        PlayerPrefs.SetInt("xp", 0);
        level = Open<LevelDisplay>("Menu");
        // At level 5 the rank is Imperador, the bar target is 800, both attribute lines read Max
        // and the outline turns yellow.
        Assert.Equal(new[] { "Imperador", "0/800", "Max", "Max" }, new[] { level.TitleEm0b.text, level.BarProgress.text, level.DefAttributs.text, level.AttckAttributs.text });
        Assert.Equal(0, level.bar.size);
        Assert.Equal(Color.yellow, level.em0bTitleOutline.effectColor);
    }

    [Fact]
    public void J07_Upgrades()
    {
        PlayerPrefs.SetInt("cash", 10);
        var up = Open<upgrade>("Menu");
        Press("upgrade.SetActiveItem", 1);
        // The price is the stat's next level: 1 at level 0 and 2 after one upgrade. Each of the
        // three first upgrades costs 1, so cash goes from 10 to 7.
        Assert.Equal("1", up.price.text);
        Press("upgrade._upgrade");
        Wait(Host.Step);
        Assert.True(up.PricePanel.activeSelf);
        Assert.Equal(("Defesa: 1", "2", "9", 0.25f), (up.DefText.text, up.price.text, up.MeCash.text, up.barDef.size));
        Press("upgrade.SetActiveItem", 2);
        Press("upgrade._upgrade");
        Wait(Host.Step);
        Press("upgrade.SetActiveItem", 3);
        Press("upgrade._upgrade");
        Wait(Host.Step);
        Assert.Equal(("Ataque: 1", "Velocidade: 1", "7"), (up.AttText.text, up.VelText.text, up.MeCash.text));
        Assert.Equal((1, 1, 1, 7), (PlayerPrefs.GetInt("def"), PlayerPrefs.GetInt("att"), PlayerPrefs.GetInt("vel"), PlayerPrefs.GetInt("cash")));
        Assert.Equal((0.25f, 0.25f), (up.barAtt.size, up.barVel.size));
    }

    [Fact]
    public void Upgrades_PriceAndCapAt5WithTooLittleCash()
    {
        PlayerPrefs.SetInt("def", 5);
        PlayerPrefs.SetInt("att", 3);
        PlayerPrefs.SetInt("cash", 3);
        var up = Open<upgrade>("Menu");
        Press("upgrade.SetActiveItem", 1);
        // At the cap of 5 the price reads max and the press is ignored. Attack at 3 costs 4, more
        // than the 3 cash available, so nothing is bought.
        Assert.Equal("max", up.price.text);
        Press("upgrade._upgrade");
        Press("upgrade.SetActiveItem", 2);
        Assert.Equal("4", up.price.text);
        Press("upgrade._upgrade");
        Wait(Host.Step);
        Assert.Equal((5, 3, 3), (PlayerPrefs.GetInt("def"), PlayerPrefs.GetInt("att"), PlayerPrefs.GetInt("cash")));
        // Stats of 5, 3 and 0 show bars of 1, 0.5 and 0.
        Assert.Equal((1f, 0.5f, 0f), (up.barDef.size, up.barAtt.size, up.barVel.size));
    }

    [Fact]
    public void J08_Quests()
    {
        PlayerPrefs.SetInt("QUEST_0", 0);
        PlayerPrefs.SetInt("QUEST_1", 1);
        var q = Open<quest>("Menu");
        // Help is shown when viewQuest has no value, and ToggleHelp hides it.
        Assert.True(q.HelpPanel.activeSelf);
        Press("quest.ToggleHelp");
        Press("quest.Select", 0);
        Wait(Host.Step);
        Assert.False(q.HelpPanel.activeSelf);
        Assert.True(q.btCole.activeSelf && q.XpLabel.enabled);
        Assert.Equal("+50xp", q.XpLabel.text);
        // Quest colours follow the stored key: no key gives white, 0 gives aCompleted and 1 gives
        // OkColor. Only quests stored as 1 show the completed mark.
        Assert.Equal((Color.white, q.aCompleted, q.OkColor), (q.QuestIncomplete[2].color, q.QuestIncomplete[0].color, q.QuestIncomplete[1].color));
        Assert.Equal((false, true, false), (q.QuestCompleted[0].enabled, q.QuestCompleted[1].enabled, q.QuestCompleted[2].enabled));
        Press("quest.colected");
        Wait(Host.Step);
        // Collecting quest 0 adds its 50 xp and stores 1, so it cannot pay out twice.
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("xp"), PlayerPrefs.GetInt("QUEST_0")));
        Assert.Equal("coletado", q.XpLabel.text);
        Assert.True(q.QuestCompleted[0].enabled);
    }

    [Fact]
    public void Quests_CollectedOnlyOnceAndNotWhileLocked()
    {
        PlayerPrefs.SetInt("viewQuest", 0);
        PlayerPrefs.SetInt("QUEST_2", 0);
        var q = Open<quest>("Menu");
        // A viewQuest of 0 keeps the help hidden.
        Assert.False(q.HelpPanel.activeSelf);
        Press("quest.Select", 2);
        Press("quest.colected");
        Press("quest.colected");
        Press("quest.Select", 3);
        Press("quest.colected");
        Wait(Host.Step);
        // Quest 2 pays 150 on the first collect only. Quest 3 has no key, so it shows +300xp but
        // cannot be collected, and no key is written for it.
        Assert.Equal(150, PlayerPrefs.GetInt("xp"));
        Assert.False(PlayerPrefs.HasKey("QUEST_3"));
        Assert.Equal("+300xp", q.XpLabel.text);
    }

    [Fact]
    public void J09_DiamondShop()
    {
        Load("Menu");
        Wait(Host.Step);
        Assert.True(SoomlaStore.Initialized);
        // Without a payment, none of the four items adds cash or xp, and no exception is printed.
        for (int id = 1; id <= 4; id++) Press("DiamondShop.BuyItem", id);
        Wait(Host.Step);
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        Assert.False(PlayerPrefs.HasKey("xp"));
        Assert.DoesNotContain(Engine.Printed, line => line.Contains("Exception"));
        Market.PayNext();
        Press("DiamondShop.BuyItem", 4);
        Wait(Host.Step);
        // Once paid, item 4 adds 965 cash and 250 xp, and the upgrade screen's cash label updates
        // at once.
        Assert.Equal((965, 250), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("xp")));
        Assert.Equal("965", Find<upgrade>().MeCash.text);
    }

    [Fact]
    public void J12_LevelSelectAndDifficulty()
    {
        PlayerPrefs.SetInt("cash", 7);
        var s = Open<s0menu>("h1z1");
        Assert.Equal("7", s.Cash.text);
        Press("s0menu.SelectNivel", 0);
        Wait(Host.Step);
        Assert.Same(s.imgfase0[0], s.fase0.sprite);
        Assert.True(s.btStart.activeSelf && s.fase001Outline.enabled && !s.fase002Outline.enabled);
        Assert.True(s.LevelLabels[0].enabled && !s.LevelLabels[1].enabled);
        // Selecting phase 0 shows its first image at 0.504 alpha, and only that phase gets an
        // outline and a label.
        Assert.Equal(0.504f, s.fase0.color.a, 4);
        Press("s0menu.StartFase");
        Wait(Host.Step);
        Assert.True(s.Difficulty.activeSelf);
        Press("s0menu.OcutDifficulty");
        Press("s0menu.Dificuldade", 2);
        Wait(Host.Step);
        Assert.False(s.Difficulty.activeSelf);
        // Choosing difficulty 2 stores it and replaces the start button with the loading
        // indicator. Game loads one step later.
        Assert.Equal(2, PlayerPrefs.GetInt("difficulty"));
        Assert.True(s.lding.activeSelf && !s.btStart.activeSelf);
        Wait(Host.Step);
        Assert.Equal("Game", Engine.scene);

        Load("h1z1");
        s = Find<s0menu>();
        Press("s0menu.Back");
        Wait(Host.Step);
        // Back likewise shows a loading indicator for one step before Menu loads.
        Assert.True(s.ldBack.activeSelf && !s.btBack.activeSelf);
        Wait(Host.Step);
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void Phase2_LockedBelowLevel2()
    {
        PlayerPrefs.SetInt("lvl", 1);
        var s = Open<s0menu>("h1z1");
        Press("s0menu.SelectNivel", 1);
        Press("s0menu.Dificuldade", 1);
        Wait(0.1f);
        Assert.Equal("h1z1", Engine.scene);
        // Below level 2 the second phase stays locked: a notice appears and no scene loads. With
        // lvl at 2, the same press loads GameFase2.
        Assert.True(s.NoticePanel.activeSelf && s.fase002Outline.enabled && s.LevelLabels[1].enabled && !s.LevelLabels[0].enabled);
        PlayerPrefs.SetInt("lvl", 2);
        Press("s0menu.Dificuldade", 1);
        Wait(0.04f);
        Assert.Equal("GameFase2", Engine.scene);
    }

    [Fact]
    public void J13_GunShop()
    {
        PlayerPrefs.SetInt("cash", 15);
        var s = Open<s0menu>("h1z1");
        Press("s0menu.GunSelected", 0);
        Wait(Host.Step);
        Assert.True(s.ShopPanel.activeSelf && s.info.activeSelf && s.buy.activeSelf && !s.equipe.activeSelf);
        Assert.Same(s.imgPerfil[0], s.perfil.sprite);
        Assert.Equal(("Impulsor", s.desciption[0], "10", "ShopItensLeft"), (s.NameGUN.text, s.DescriptionGUN.text, s.priceGUN.text, s.ShopAnimator.currentState));
        Press("s0menu.buyGUN");
        Wait(Host.Step);
        // Gun 0 costs 10, so buying takes cash from 15 to 5. GUN_0 is stored as 0, which marks it
        // bought but not equipped, and equipping stores 1.
        Assert.Equal((0, 5), (PlayerPrefs.GetInt("GUN_0"), PlayerPrefs.GetInt("cash")));
        Assert.Equal(("comprado", "equipar", "5"), (s.priceGUN.text, s.equipeText.text, s.Cash.text));
        Assert.True(s.equipe.activeSelf && !s.buy.activeSelf);
        Press("s0menu.equipeGUN");
        Wait(Host.Step);
        Assert.Equal((1, "equipado"), (PlayerPrefs.GetInt("GUN_0"), s.equipeText.text));

        Press("s0menu.GunSelected", 1);
        Market.PayNext();
        Press("s0menu.buyGUN");
        Press("s0menu.equipeGUN");
        Press("s0menu.Close");
        Wait(Host.Step);
        // With only 5 cash, the second gun goes through the store, and PayNext completes that
        // purchase. Equipping it sets GUN_1 to 1 and GUN_0 back to 0, so only one gun is equipped
        // at a time, and cash stays at 5.
        Assert.Equal((0, 1, 5), (PlayerPrefs.GetInt("GUN_0"), PlayerPrefs.GetInt("GUN_1"), PlayerPrefs.GetInt("cash")));
        Assert.Equal(("Mini Gun", "comprado", "equipado", "ShopItensRight"), (s.NameGUN.text, s.priceGUN.text, s.equipeText.text, s.ShopAnimator.currentState));
        // Pressing equip on a gun that is already equipped unequips it.
        Press("s0menu.equipeGUN");
        Assert.Equal(0, PlayerPrefs.GetInt("GUN_1"));
    }

    [Fact]
    public void Guns_TooLittleCashAsksTheStoreUnpaid()
    {
        PlayerPrefs.SetInt("cash", 9);
        PlayerPrefs.SetInt("GUN_1", 0);
        var s = Open<s0menu>("h1z1");
        Press("s0menu.GunSelected", 0);
        Press("s0menu.buyGUN");
        Wait(Host.Step);
        // Short of cash, the store is asked but never pays. The gun stays unbought, no key is
        // written and cash does not change.
        Assert.Equal("10", s.priceGUN.text);
        Assert.False(PlayerPrefs.HasKey("GUN_0"));
        Assert.Equal(9, PlayerPrefs.GetInt("cash"));
        Assert.DoesNotContain(Engine.Printed, line => line.Contains("Exception"));
    }
}
