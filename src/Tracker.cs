using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Analytics.Experimental;

/// <summary>
/// Reports game activity to Unity Analytics. Task, expedition and currency events come from
/// GameEvents listeners added in OnAwake and removed in OnDestroy. Level, tutorial and
/// end-of-content milestones are reported only when other code calls the public methods. The
/// tutorial and end milestones are sent at most once, because a flag stored in PlayerPrefs under a
/// fixed key is checked first.
/// </summary>
public class Tracker : Dratania.AbstractInitializableController
{
    /// <summary>
    /// These strings are the stored PlayerPrefs keys. Renaming one makes its milestone send again
    /// for players who already reported it.
    /// </summary>
    private readonly string KEY_REACHED_END = "track_once_reached_end";
    private readonly string KEY_REACHED_END_CONTENT = "track_once_reached_end_content";
    private readonly string KEY_TUTORIAL_STARTED = "track_once_tutorial_started";
    private readonly string KEY_TUTORIAL_COMPLETED = "track_once_tutorial_completed";

    /// <summary>
    /// GameEvents are static, so each handler added here must be removed in OnDestroy, or the event
    /// would keep calling a destroyed Tracker.
    /// </summary>
    protected override void OnAwake()
    {
        Dratania.GameEvents.OnTaskCompleted.AddListener(TaskCompleted);
        // TaskStarted is attached to OnTaskWillStart, so it reports before the task actually
        // starts.
        Dratania.GameEvents.OnTaskWillStart.AddListener(TaskStarted);
        Dratania.GameEvents.OnExpeditionCompleted.AddListener(ExpeditionCompleted);

        Dratania.GameEvents.OnCurrencyTransfer.AddListener(CurrencyTransfer);
    }

    void OnDestroy()
    {
        Dratania.GameEvents.OnTaskCompleted.RemoveListener(TaskCompleted);
        Dratania.GameEvents.OnTaskWillStart.RemoveListener(TaskStarted);
        Dratania.GameEvents.OnExpeditionCompleted.RemoveListener(ExpeditionCompleted);

        Dratania.GameEvents.OnCurrencyTransfer.RemoveListener(CurrencyTransfer);
    }

    public void LevelStarted(int levelNumber)
    {
        AnalyticsEvent.LevelStart(levelNumber);
    }

    public void LevelCompleted(int levelNumber, int movesRemaining)
    {
        // movesRemaining is sent as extra event data alongside the level index.
        AnalyticsEvent.LevelComplete(levelNumber, null, new Dictionary<string, object> { { "movesRemaining", movesRemaining } });
    }

    public void LevelFailed(int levelNumber, int movesRemaining)
    {
        AnalyticsEvent.LevelFail (levelNumber, null, new Dictionary<string, object> { { "movesRemaining", movesRemaining } });
    }

    public void LevelQuit(int levelIndex)
    {
        AnalyticsEvent.LevelQuit (levelIndex);
    }

    public void RunOutOfLives()
    {
        Analytics.CustomEvent ("RunOutOfLives");
    }

    void CurrencyTransfer(Dratania.CurrencyTransfer transfer)
    {
        // Only five reasons are reported. BuyObject and CompleteTask count as spending, while
        // ParkIncome, SellObject and LevelCompleted count as earning. Any other reason sends
        // nothing. Both kinds use Soft, with the reason name as the transaction context and the
        // currency name as the item id.
        switch (transfer.reason)
        {
            case Dratania.TransferReason.BuyObject:
            case Dratania.TransferReason.CompleteTask:
                AnalyticsEvent.ItemSpent(AcquisitionType.Soft, transfer.reason.ToString(), transfer.transferAmount, transfer.currency.ToString());
                break;
            case Dratania.TransferReason.ParkIncome:
            case Dratania.TransferReason.SellObject:
            case Dratania.TransferReason.LevelCompleted:
                AnalyticsEvent.ItemAcquired(AcquisitionType.Soft, transfer.reason.ToString(), transfer.transferAmount, transfer.currency.ToString());
                break;
        }
    }

    public void TaskStarted(Dratania.Task task)
    {
        // An expedition task with no Expedition falls through to the chain branch. Both branches
        // share the "Tasks" event name and are told apart by their keys.
        if(task.IsExpeditionTask && task.Expedition != null)
            Analytics.CustomEvent ("Tasks", new Dictionary<string, object> {
                {"ExpeditionStartedIndex", task.Expedition.Index}
            });
        else
            Analytics.CustomEvent ("Tasks", new Dictionary<string, object> { 
                {"TaskChainIndex", task.TaskChain.Index}, {"TaskStarted", task.Index}
            });
    }

    public void TaskCompleted(Dratania.Task task)
    {
        // The chain branch uses "CompletedIndex", while TaskStarted uses "TaskStarted", so the two
        // can be told apart within the same "Tasks" event.
        if(task.IsExpeditionTask && task.Expedition != null)
            Analytics.CustomEvent ("Tasks", new Dictionary<string, object> { 
                {"ExpeditionCompletedIndex", task.Expedition.Index}
            });
        else
            Analytics.CustomEvent ("Tasks", new Dictionary<string, object> { 
                {"TaskChainIndex", task.TaskChain.Index}, {"CompletedIndex", task.Index}
            });
    }

    public void ExpeditionCompleted(Dratania.Expedition expedition)
    {
        Analytics.CustomEvent ("Expeditions", new Dictionary<string, object> { 
            {"ExpeditionCompleted", expedition.Index}
        });
    }

    public void TutorialStarted()
    {
        // Check first, then mark after sending: the event goes out once and every later call
        // returns here.
        if (HasBeenTracked(KEY_TUTORIAL_STARTED))
            return;
        
        AnalyticsEvent.TutorialStart ();
        SetTracked(KEY_TUTORIAL_STARTED);
    }

    public void TutorialCompleted()
    {
        if (HasBeenTracked(KEY_TUTORIAL_COMPLETED))
            return;
        
        AnalyticsEvent.TutorialComplete ();
        SetTracked(KEY_TUTORIAL_COMPLETED);
    }
    public void ReachedEnd()
    {
        if (HasBeenTracked(KEY_REACHED_END))
            return;

        Analytics.CustomEvent ("reachedEnd");
        SetTracked(KEY_REACHED_END);
    }

    public void ReachedEndContent()
    {
        if (HasBeenTracked(KEY_REACHED_END_CONTENT))
            return;

        Debug.Log ("LOG CUSTOM EVENT!");
        Analytics.CustomEvent ("reachedEndContent");
        SetTracked(KEY_REACHED_END_CONTENT);
    }

    private bool HasBeenTracked(string key)
    {
        // A missing key reads as 0, so a milestone counts as tracked only after SetTracked has
        // stored 1.
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    private void SetTracked(string key)
    {
        // PlayerPrefs writes to disk on PlayerPrefs.Save or a normal quit. If the app crashes
        // before that, the flag can be lost and the milestone sent again.
        PlayerPrefs.SetInt(key, 1);
    }
}
