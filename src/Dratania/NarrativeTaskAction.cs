/*
 * Shows one narrative line, made of text, speaking character and emotion, through NarrativeManager
 * and waits for it to finish before the task moves on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// Serializable so that it can be stored in the narrative field of TaskActionData.
    /// </summary>
    [Serializable]
    public class NarrativeActionData
    {
        public string text;
        public NarrativeCharacter character;
        public NarrativeEmotionType emotion;
    }
    
    public class NarrativeTaskAction : AbstractTaskAction
    {
        public NarrativeActionData narrativeTaskData;

        public NarrativeTaskAction(NarrativeActionData data)
        {
            narrativeTaskData = data;
        }
        
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }

            if (!ValidateConditions())
            {
                Debug.Log("[NarrativeTaskAction] Conditions were not satisfied");
                yield break;
            }
            
            // Yielding what ShowNarrative returns keeps the coroutine here until the narrative is
            // done.
            yield return NarrativeManager.Instance.ShowNarrative(narrativeTaskData);
        }
        
    }
}
