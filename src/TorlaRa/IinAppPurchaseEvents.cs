/*
 * Callback contract: the implementer receives the SKU of a successful purchase.
 */
using UnityEngine;


namespace TorlaRa
{
	public interface IinAppPurchaseEvents  {
	
		void PurchaseSuccessful(string SKU);
	}
}
