// Stand-in for the TorlaRa Android billing plug-in (not the plug-in): there is no store here, so
// every purchase answers unpaid and PurchaseSuccessful is never called.
using System;

namespace TorlaRa
{
	public static class AndroidInAppPurchases
	{
		public static void PurchaseItem (string sku, IinAppPurchaseEvents listener)
		{
			Console.WriteLine ("Billing: " + sku + " was not purchased (no store here)");
		}
	}
}
