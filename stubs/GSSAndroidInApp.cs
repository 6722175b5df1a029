// Stand-in for the Android in-app billing plug-in (GSSAndroidInApp): there is no store here, so every
// purchase is answered unpaid: the request is printed and PurchaseSuccessful is never called.
namespace GSSAndroidInApp
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful(string id);
	}

	public static class AndroidInAppPurchases
	{
		public static void PurchaseItem(string id, IinAppPurchaseEvents listener)
		{
			UnityEngine.Debug.Log("Billing: purchase of " + id + " requested, unpaid");
		}
	}
}
