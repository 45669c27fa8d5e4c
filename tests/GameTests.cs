/*
 * xUnit tests that build the scene as the host does, feed it host command lines, and check printed
 * output, balances and object state. They run one at a time because the engine's objects, prefs,
 * the store and the console writer are all static. Start(true) keeps prefs and the store's paying
 * flag, so it acts as a restart with saved progress.
 */
using System;
using System.IO;
using Com.ZenroNo.TapTower;
using Stores;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    HomeController home;

    /// <summary>Starts the scene as the host does, on fresh prefs unless kept, and returns what it prints.</summary>
    string Start(bool keepPrefs = false)
    {
        if (!keepPrefs)
        {
            PlayerPrefs.Load(null);
            // Store.pays goes back to false, but the store's bought list is never cleared, so a
            // later restore still finds earlier purchases.
            Store.pays = false;
        }
        // Drops every object and coroutine; the new scene's behaviours are new instances, so they
        // still get Awake and Start.
        Engine.Reset();
        home = Scene.Build();
        // The empty command only runs a frame, which covers the scene's Awake and Start and
        // whatever they print.
        return Run("");
    }

    static string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        // Everything written to the console goes to this writer until the next Run.
        Console.SetOut(output);
        Array.ForEach(lines, Host.Run);
        return output.ToString();
    }

    /// <summary>
    /// Null when the place is empty or holds only a gift box.
    /// </summary>
    Plane PlaneAt(int place) => home.parkingManager.places[place].GetPlane();

    [Fact]
    public void StartShowsBalancesAndPrice()
    {
        Assert.Matches("banner .* shows\nAudio: plays MainMusic", Start());
        // 500 is Config.startCoins with no balance saved, 0 rubies is currency 2's default, and
        // 100 is GetPrice(0)'s default.
        Assert.Matches("Coins: 500\n  Rubies: 0\n(.|\n)*Price: 100\n", Run("look"));
    }

    [Fact]
    public void BuyingChargesOnlyWhatItPlaces()
    {
        Start();
        // A level-1 plane at 100 leaves 400 of the 500.
        Assert.Contains("Coins: 400", Run("HomeController OnBuyClick", "look"));
        Assert.Equal(1, PlaneAt(0).level);
        // 110 is the first price of 100 plus Config's 10 percent.
        Assert.Equal("110", home.buyPrice.text);
        CurrencyController.SetBalance(2, 10);
        // Index 8 costs GetPriceRuby(8), which is 5 rubies, so 10 becomes 5.
        home.CheckAndSpawnNewPlane(8, false);
        Assert.Equal(5, CurrencyController.GetBalance(2));
        CurrencyController.SetBalance(0, 100);
        // 100 coins is below the 110 price, so nothing is bought and place 2 stays empty.
        Assert.Contains("Not enough coins!", Run("HomeController OnBuyClick", "look"));
        Assert.Null(PlaneAt(2));
        CurrencyController.SetBalance(0, 1000000);
        Run("HomeController CheckAndSpawnNewPlane 0 true", "HomeController ShowShopDialog", "HomeController CloseShop");
        Assert.Equal(1, PlaneAt(2).level);
        // Places 3 to 11 fill, so all 12 places hold planes.
        for (int i = 3; i < 12; i++)
        {
            home.CheckAndSpawnNewPlane(0, false);
        }
        float full = CurrencyController.GetBalance(0);
        Assert.Contains("No more parking space!", Run("HomeController OnBuyClick", "look"));
        Assert.Equal(full, CurrencyController.GetBalance(0));
        CPlayerPrefs.SetInt("current_plane_index", 8);
        home.UpdatePrice();
        Assert.Equal("7", home.buyPrice.text);
    }

    [Fact]
    public void RestartRestoresTheLayout()
    {
        Start();
        Run("HomeController OnBuyClick", "HomeController OnBuyClick", "HomeController CheckAndSpawnNewPlane 1 true");
        PlaneAt(0).flying = PlaneAt(1).flying = true;
        Run("pause");
        // A restart that keeps prefs, so the layout must come back from prefs alone.
        Start(true);
        Run("wait 0.2");
        Assert.False(PlaneAt(1).flying);
        Run("wait 0.5");
        // Two level-1 planes in slots earn 1 << 0 each, which is 2 coins a second.
        Assert.Equal(2, home.slotManager.EarningPerSec);
        Run("wait 1.5");
        // By now 2.2 seconds have run since the restart, beyond GiftBox's two-second auto-open.
        Assert.Equal(2, PlaneAt(2).level);
    }

    [Fact]
    public void OfflineEarningPaysAfterAMinuteAway()
    {
        Start();
        // With 0 seconds the plane's timer fires in this same command's frame, since that frame's
        // count is past the one the coroutine started in. The Plane found is the bought one,
        // because prefab planes are inactive.
        Run("HomeController OnBuyClick", "Plane StartFlyInSecond 0", "pause", "resume");
        Assert.False(home.offEarning.gameObject.activeSelf);
        // Backdated ten minutes in the round-trip format SetActionTime writes, so
        // GetActionDeltaTime reads about 600 seconds.
        CPlayerPrefs.SetString("time_offline_earning", DateTimeOffset.UtcNow.AddMinutes(-10).ToString("o"));
        // 300 fits 600 seconds at 1 coin a second for one level-1 plane, at Config's 50 percent
        // offline rate.
        Assert.Contains("Value: 300\n", Run("resume", "look"));
        // The 400 left after the buy plus the 300 claimed.
        Assert.Contains("Coins: 700\n", Run("OfflineEarning ClaimClick", "look"));
    }

    [Fact]
    public void DialogsShowTheirTextAndClose()
    {
        Start();
        // Highest level 1 is the one bought plane; level 1 now costs 110; level 9 costs
        // GetPriceRuby(8), which is 5; and prefab 2 is level 3, so the merge names level 4.
        Assert.Matches("Career: Highest level: 1\nShop: Level 1: 110 coins\n(.|\n)*Level 9: 5 rubies\n(.|\n)*Rubies: 0\nSpeedX2: Speed x2: off\nMergePlane: New plane: level 4",
            Run("HomeController OnBuyClick", "HomeController ShowCareerDialog", "HomeController ShowShopDialog",
            "HomeController ShowExchangeDialog", "HomeController ShowSpeedX2Dialog", "HomeController ShowMergeNewPlane 2", "look"));
        Run("HomeController CloseDialog");
        Assert.False(home.career.gameObject.activeSelf || home.exchangeDialog.gameObject.activeSelf || home.speedX2Dialog.gameObject.activeSelf);
        Run("HomeController ShowLevelBonus 2", "wait 1", "HomeController CloseShop", "HomeController CloseMergePlane");
        Assert.False(home.levelBonus.gameObject.activeSelf);
        // Half a second more and the bonus text shows.
        Assert.Contains("Level up: 2", Run("wait 0.5", "look"));
        Run("HomeController CloseBonus");
        Assert.False(home.IsDialogShowed());
    }

    [Fact]
    public void AdsAndAnalytics()
    {
        Start();
        CurrencyController.SetBalance(2, 10);
        // With ads not removed, opening the ruby shop shows an interstitial.
        Assert.Contains("Ad: interstitial", Run("HomeController ShowRubyShop"));
        Run("RubyShop Watch_VIDEO", "RubyShop Watch_VIDEO");
        // 16 from 10 means 3 rubies for each watched video.
        Assert.Equal(16, CurrencyController.GetBalance(2));
        Assert.Contains("Analytics: finish level Main", Run("key Escape"));
        // This flag is what ends Host's input loop.
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PurchasesCreditOnlyWhenPaid()
    {
        Start();
        Run("HomeController ShowRubyShop", "RubyShop BuyRuby 0", "HomeController OnRemoveAdClick");
        // The store is unpaid, so neither callback runs.
        Assert.Equal(0, CurrencyController.GetBalance(2));
        Store.pays = true;
        Run("RubyShop BuyRuby 0", "HomeController OnRemoveAdClick");
        // Item 0 is rubies_10.
        Assert.Equal(10, CurrencyController.GetBalance(2));
        Start(true);
        // ads_removed survived the restart in prefs.
        Assert.False(home.removeAdButton.activeSelf);
        Assert.DoesNotContain("Ad:", Run("HomeController ShowRubyShop"));
        Start();
        // Prefs are fresh, but the store still lists remove_ads from the paid buy, so the restore
        // sets the flag again.
        Run("HomeController RestorePurchase");
        Assert.True(CUtils.IsAdsRemoved());
    }

    [Fact]
    public void PromotePopupShowsUnlessADialogIsOpen()
    {
        Start();
        Run("ShowPromoteDialog Show", "wait 0.3");
        // Not shown yet after the command's frame plus three more.
        Assert.False(DialogController.instance.dialogs[0].activeSelf);
        Run("look");
        // The frame run by look shows it.
        Assert.True(DialogController.instance.dialogs[0].activeSelf);
        Start();
        Run("HomeController ShowShopDialog", "ShowPromoteDialog Show", "wait 1");
        // With the shop open, DialogController does not activate it.
        Assert.False(DialogController.instance.dialogs[0].activeSelf);
    }
}
