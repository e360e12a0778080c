/*
 * Checks that XP raises the level and fires level and XP events, and that the level display
 * animates its fill and number. It also checks that currency transfers change and save the wallet
 * unless they would go below zero. The level and fill values fit thresholds of 110, 120 and 130 XP
 * for levels 1 to 3.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dratania;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class XpAndCurrencyTests : TestWorld
{
    [Fact]
    public void XpRaisesTheLevelAndTheDisplayFillsThenShowsTheNewLevel()
    {
        Scenes.BuildLoader();
        EngineHost.Step();
        var levels = new List<int>();
        var xps = new List<int>();
        GameEvents.OnLevelChangedEvent.AddListener(levels.Add);
        GameEvents.OnXpChangedEvent.AddListener(xps.Add);
        var xp = GameSystem.ProgressionController.GetXpLevelManager();
        xp.AddXp(55);

        var display = EngineHost.Create("LevelDisplay");
        var badge = EngineHost.Create("Badge", display.transform).AddComponent<Image>();
        var number = EngineHost.Create("Number", display.transform).AddComponent<Text>();
        var fill = EngineHost.Create("Fill", display.transform).AddComponent<Image>();
        display.AddComponent<LevelDisplayController>().Set("levelNumberBackground", badge).Set("levelNumberText", number).Set("fillImage", fill);
        display.SetActive(true);
        EngineHost.Step();
        // 55 of 110 XP shows as half a bar at level 1.
        Assert.Equal(("1", 0.5f), (number.text, fill.transform.localScale.x));

        xp.AddXp(22);
        EngineHost.Run(0.2f);
        // Adding 22 animates the fill from 0.5 toward 77/110 = 0.7 over about half a second.
        Assert.InRange(fill.transform.localScale.x, 0.55f, 0.69f);
        EngineHost.Run(0.3f);
        Assert.Equal(0.7f, fill.transform.localScale.x, 3);

        xp.AddXp(218);
        // 218 more gives 295 XP: 110 for level 1 and 120 for level 2 leave 65 at level 3. A level
        // event fires for each level passed, and the XP event reports XP within the current level.
        Assert.Equal((3, 65), (xp.CurrentLevel, GameSystem.ProgressionController.GetModel().CurrentXp));
        Assert.Equal(new[] { 2, 3 }, levels);
        Assert.Equal(new[] { 55, 77, 65 }, xps);
        EngineHost.Run(0.65f);
        // The display first fills the old level's bar while still showing 1.
        Assert.Equal(("1", 1f), (number.text, fill.transform.localScale.x));
        EngineHost.Run(0.3f);
        Assert.Equal("3", number.text);
        // Then the number jumps to 3 with the badge enlarged, and the fill climbs from empty to
        // 65/130 = 0.5.
        Assert.True(badge.transform.localScale.x > 1.1f);
        EngineHost.Run(1.25f);
        Assert.InRange(fill.transform.localScale.x, 0.05f, 0.45f);
        EngineHost.Run(1f);
        Assert.Equal(0.5f, fill.transform.localScale.x, 3);

        display.SetActive(false);
        xp.AddXp(65);
        display.SetActive(true);
        // While inactive the display skips animation. On reactivation it shows level 4 with an
        // empty bar, since 65 + 65 reaches the 130 needed at level 3.
        Assert.Equal(("4", 0f), (number.text, fill.transform.localScale.x));
    }

    [Fact]
    public void TransfersChangeTheWalletUnlessTheyWouldOverdrawIt()
    {
        Scenes.BuildLoader();
        EngineHost.Step();
        var transfers = new List<CurrencyTransfer>();
        GameEvents.OnCurrencyTransfer.AddListener(transfers.Add);
        var currency = GameSystem.CurrencyController;
        Assert.True(currency.TryMakeTransfer(Currency.Coins, 50, TransferReason.ParkIncome));
        // -60 against a balance of 50 is refused and raises no transfer event.
        Assert.False(currency.TryMakeTransfer(Currency.Coins, -60, TransferReason.BuyObject));
        // No wallet file exists yet at this point.
        Assert.False(File.Exists(Path.Combine(Folder, "wallet.json")));
        Assert.True(currency.TryMakeTransfer(Currency.Coins, -20, TransferReason.BuyObject, new Vector2(1, 2), true));
        // Draining the coins to exactly zero is allowed.
        Assert.True(currency.TryMakeTransfer(Currency.Coins, -30, TransferReason.BuyObject));

        var debug = EngineHost.Create("Debug").AddComponent<DebugAddCurrencyController>();
        debug.currency = Currency.Gems;
        debug.amount = 7;
        debug.reason = TransferReason.Development;
        debug.sourcePosition = new Vector2(3, 4);
        debug.AddAmount();
        // sourcePosition reaches the transfer only once useCustomSourcePosition is set.
        debug.useCustomSourcePosition = true;
        debug.AddAmount();

        var saved = new WalletModel();
        Disk.Load("wallet", ref saved);
        // The saved wallet holds 0 coins and the two gem grants of 7.
        Assert.Equal((0, 14), (saved.GetAmount(Currency.Coins), saved.GetAmount(Currency.Gems)));
        Assert.Equal(new (Currency, int, TransferReason, Vector2?)[]
        {
            (Currency.Coins, 50, TransferReason.ParkIncome, null),
            (Currency.Coins, -20, TransferReason.BuyObject, new Vector2(1, 2)),
            (Currency.Coins, -30, TransferReason.BuyObject, null),
            (Currency.Gems, 7, TransferReason.Development, null),
            (Currency.Gems, 7, TransferReason.Development, new Vector2(3, 4))
        }, transfers.Select(t => (t.currency, t.transferAmount, t.reason, t.sourcePosition)));
    }
}
