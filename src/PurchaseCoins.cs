/*
 * Sells coins through an Android in-app purchase: BuyCoins passes this object as the listener, and
 * each success callback adds 5000 to the saved Coins.
 */
using UnityEngine;
using UnityEngine.UI;
using GSSAndroidInApp;

public class PurchaseCoins : MonoBehaviour,IinAppPurchaseEvents {


	public GameObject Dog;

	void Start()
	{
		Dog.SetActive(true);
	}


		#region IinAppPurchaseEvents implementation

		public void PurchaseSuccessful (string id)
		{
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins",0) + 5000);
		}
		#endregion

	public void BuyCoins ()
	{
		AndroidInAppPurchases.PurchaseItem("com.example.policedog.unlock", this);
	}

}
