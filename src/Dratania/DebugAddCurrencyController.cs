/*
 * Sends the transfer configured in the inspector to GameSystem.CurrencyController when AddAmount
 * is called, for example from a debug button.
 */
using UnityEngine;

namespace Dratania
{
	public class DebugAddCurrencyController : MonoBehaviour
	{
		public Currency currency;
		public int amount;
		public TransferReason reason;
		public bool useCustomSourcePosition;
		public Vector2 sourcePosition;

		public void AddAmount()
		{
			// The (Vector2?) cast gives the conditional a nullable type; when the flag is off,
			// null is passed instead of sourcePosition.
			Vector2? source = useCustomSourcePosition ? (Vector2?)sourcePosition : null;
			GameSystem.CurrencyController.TryMakeTransfer(currency, amount, reason, source, true);
		}
	}
}
