/*
 * Carries a transfer's currency, signed amount, reason and optional on-screen source to
 * OnCurrencyTransfer listeners.
 */
using UnityEngine;

namespace Dratania
{
    public struct CurrencyTransfer
    {
        public Currency currency;
        public int transferAmount;
        public TransferReason reason;
        /// <summary>
        /// Null when the caller gave no source position.
        /// </summary>
        public Vector2? sourcePosition;

        public CurrencyTransfer(Currency currency, int transferAmount, TransferReason reason, Vector2? sourcePosition)
        {
            this.currency = currency;
            this.transferAmount = transferAmount;
            this.reason = reason;
            this.sourcePosition = sourcePosition;
        }
    }
}
