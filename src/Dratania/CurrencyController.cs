/*
 * Loads the wallet on the first transfer and applies each signed amount, optionally saving it,
 * then announces every accepted transfer as an event.
 */
using UnityEngine;

namespace Dratania
{
    public class CurrencyController : MonoBehaviour
    {
        private WalletModel _wallet;

        /// <summary>
        /// Refuses, changing nothing, a transfer that would leave the balance below 0.
        /// </summary>
        public bool TryMakeTransfer(Currency currency, int amount, TransferReason reason, Vector2? sourcePosition = null, bool save = false)
        {
            if (_wallet == null)
            {
                GameSystem.ModelsController.Load(ModelType.Wallet, ref _wallet);
            }

            // Example: a balance of 5 with amount -8 sums to -3 and is refused; with -5 it reaches
            // 0 and passes.
            if (_wallet.GetAmount(currency) + amount < 0)
            {
                return false;
            }

            _wallet.Add(currency, amount);
            if (save)
            {
                _wallet.Save();
            }

            // Raised only after the wallet has changed, so listeners read the new balance.
            GameEvents.OnCurrencyTransfer.Invoke(new CurrencyTransfer(currency, amount, reason, sourcePosition));
            return true;
        }
    }
}
