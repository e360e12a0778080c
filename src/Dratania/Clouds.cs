/*
 * Handles choosing an expedition's destination among the clouds. EnableSelectDestinationMode
 * stores the expedition and puts the clouds into select mode. SelectDestination takes that
 * expedition, leaves select mode and starts RunExpedition. RunExpedition waits the expedition's
 * time, fades out the chosen cloud and waits for its destruction. It then pays XP and coins,
 * raises the completed event and sets the flag that WaitForExpeditionCompletion polls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// The clouds over unexplored land; an expedition clears the one the player selects.
    /// </summary>
    public class Clouds : MonoBehaviour
    {
        /// <summary>
        /// Can hold destroyed clouds; SetSelectMode prunes them before each use.
        /// </summary>
        [SerializeField]
        private List<Cloud> _clouds = new List<Cloud>();

        private Expedition _expedition;
        /// <summary>
        /// Cleared on each enable and set only at the very end of RunExpedition.
        /// </summary>
        private bool _expeditionCompleted;

        public Clouds EnableSelectDestinationMode(Expedition expedition)
        {
            _expedition = expedition;
            _expeditionCompleted = false;
            SetSelectMode(true, null);
            return this;
        }

        /// <summary>
        /// The cloud's select button; does nothing outside select mode.
        /// </summary>
        public void SelectDestination(Cloud cloud)
        {
            if (_expedition == null)
            {
                return;
            }

            // Clearing the stored expedition first makes any further press return early until
            // select mode is enabled again.
            var expedition = _expedition;
            _expedition = null;
            SetSelectMode(false, cloud);
            StartCoroutine(RunExpedition(expedition, cloud));
        }

        public IEnumerator WaitForExpeditionCompletion()
        {
            while (!_expeditionCompleted)
            {
                yield return null;
            }
        }

        /// <summary>
        /// The selected cloud keeps its look, as it fades away afterwards.
        /// </summary>
        private void SetSelectMode(bool on, Cloud selected)
        {
            // Unity's == counts destroyed objects as null, so this drops clouds destroyed by
            // earlier expeditions.
            _clouds.RemoveAll(c => c == null);
            foreach (var cloud in _clouds)
            {
                cloud.SetExpeditionSelectMode(on);
                if (cloud != selected)
                {
                    cloud.KillAnimations();
                    cloud.SetSelectableForExpedition(on);
                }
            }
        }

        private IEnumerator RunExpedition(Expedition expedition, Cloud cloud)
        {
            yield return new WaitForSeconds((float)expedition.GetTime().TotalSeconds);

            cloud.FadeAndDestroy(0f, null);
            // The cloud compares equal to null once it has been destroyed, which ends the wait.
            while (cloud != null)
            {
                yield return null;
            }

            GameSystem.ProgressionController.GetXpLevelManager().AddXp(expedition.XPReward);
            // The coins are saved at once, and the result of the transfer is not checked.
            GameSystem.CurrencyController.TryMakeTransfer(Currency.Coins, expedition.CoinsReward, TransferReason.ExpeditionCompleted, null, true);
            GameEvents.OnExpeditionCompleted.Invoke(expedition);
            _expeditionCompleted = true;
        }
    }
}
