/*
 * Checks the analytics events that a tracker on the loader scene reports for currency transfers,
 * task chains, expeditions and levels. It also checks that one-time events go out once per save
 * folder and that a destroyed tracker reports nothing. Sent formats the buffered events and clears
 * them, so each assertion sees only the events since the last call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratania;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class TrackerTests : TestWorld
{
    private static string[] Sent()
    {
        // Each event becomes name(key=value,...) with its parameters in the order they were
        // stored.
        var sent = Analytics.SentEvents.Select(e => e.Key + "(" + string.Join(",", e.Value.Select(p => p.Key + "=" + p.Value)) + ")").ToArray();
        Analytics.SentEvents.Clear();
        return sent;
    }

    [Fact]
    public void TransfersTasksExpeditionsAndLevelsAreReported()
    {
        var tracker = Scenes.BuildLoader().GetComponent<Tracker>();
        EngineHost.Step();
        // Every amount is +5, so whether an event is acquired or spent follows the reason, not the
        // sign. Reasons absent from the expected list, such as Development, send nothing.
        foreach (TransferReason reason in Enum.GetValues(typeof(TransferReason)))
            GameSystem.CurrencyController.TryMakeTransfer(Currency.Coins, 5, reason);
        Assert.Equal(new[]
        {
            "item_acquired(currency_type=Soft,transaction_context=ParkIncome,amount=5,item_id=Coins)",
            "item_spent(currency_type=Soft,transaction_context=BuyObject,amount=5,item_id=Coins)",
            "item_acquired(currency_type=Soft,transaction_context=SellObject,amount=5,item_id=Coins)",
            "item_acquired(currency_type=Soft,transaction_context=LevelCompleted,amount=5,item_id=Coins)",
            "item_spent(currency_type=Soft,transaction_context=CompleteTask,amount=5,item_id=Coins)"
        }, Sent());

        var chain = EngineHost.Asset<TaskChain>("Chain", c => c.Tasks = new[] { new Task(), new Task { IsExpeditionTask = true } });
        chain.Index = 3;
        var expedition = EngineHost.Asset<Expedition>("Expedition", e => e.Index = 2);
        var expeditionTask = new Task { IsExpeditionTask = true, Expedition = expedition };
        // The chain's second task is flagged as an expedition but has no Expedition, and it is
        // reported with plain task indices.
        tracker.StartCoroutine(chain.Run());
        tracker.StartCoroutine(expeditionTask.Run());
        // Completing the expedition yields both a task completion and an Expeditions event, each
        // with the expedition's index 2.
        GameEvents.OnExpeditionCompleted.Invoke(expedition);
        Assert.Equal(new[]
        {
            "Tasks(TaskChainIndex=3,TaskStarted=0)", "Tasks(TaskChainIndex=3,CompletedIndex=0)",
            "Tasks(TaskChainIndex=3,TaskStarted=1)", "Tasks(TaskChainIndex=3,CompletedIndex=1)",
            "Tasks(ExpeditionStartedIndex=2)", "Tasks(ExpeditionCompletedIndex=2)", "Expeditions(ExpeditionCompleted=2)"
        }, Sent());

        tracker.LevelStarted(4);
        tracker.LevelCompleted(4, 7);
        tracker.LevelFailed(5, 0);
        tracker.LevelQuit(6);
        tracker.RunOutOfLives();
        Assert.Equal(new[]
        {
            "level_start(level_index=4)", "level_complete(level_index=4,movesRemaining=7)",
            "level_fail(level_index=5,movesRemaining=0)", "level_quit(level_index=6)", "RunOutOfLives()"
        }, Sent());
    }

    [Fact]
    public void OneTimeEventsAreSentOncePerDeviceAndADestroyedTrackerHearsNothing()
    {
        // Two program starts over the same save folder. The second start sends nothing because
        // each one-time event was recorded during the first.
        for (var start = 0; start < 2; start++)
        {
            Restart();
            var tracker = Scenes.BuildLoader().GetComponent<Tracker>();
            EngineHost.Step();
            // Calling each method twice in one start still sends one event apiece.
            for (var i = 0; i < 2; i++)
            {
                tracker.TutorialStarted();
                tracker.TutorialCompleted();
                tracker.ReachedEnd();
                tracker.ReachedEndContent();
            }
            Assert.Equal(start == 0 ? new[] { "tutorial_start()", "tutorial_complete()", "reachedEnd()", "reachedEndContent()" } : new string[0], Sent());

            // After the tracker is destroyed, neither a transfer nor a finished expedition is
            // reported.
            UnityEngine.Object.Destroy(tracker);
            GameSystem.CurrencyController.TryMakeTransfer(Currency.Coins, 5, TransferReason.SellObject);
            GameEvents.OnExpeditionCompleted.Invoke(EngineHost.Asset<Expedition>("Expedition"));
            Assert.Empty(Sent());
        }
    }
}
