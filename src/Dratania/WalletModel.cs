/*
 * A serializable wallet with one int per Currency. Add and GetAmount index the array by the enum's
 * number, and changes are persisted only when Save asks the models controller to store the Wallet
 * model.
 */
using System;
using UnityEngine;

namespace Dratania
{
    [Serializable]
    public class WalletModel : IPersistedModel
    {
        public bool IsNew { get; private set; }

        /// <summary>
        /// One amount per Currency, indexed by its number.
        /// </summary>
        [SerializeField] private int[] _amounts = new int[Enum.GetValues(typeof(Currency)).Length];

        public int GetAmount(Currency currency)
        {
            return _amounts[(int)currency];
        }

        public void Add(Currency currency, int amount)
        {
            // Does not save, and does not clamp: a negative amount subtracts and can go below
            // zero.
            _amounts[(int)currency] += amount;
        }

        public void Save()
        {
            GameSystem.ModelsController.Save(ModelType.Wallet);
        }

        public void Reset()
        {
            // Zeroes every currency and, unlike Add, saves straight away.
            Array.Clear(_amounts, 0, _amounts.Length);
            Save();
        }
    }
}
