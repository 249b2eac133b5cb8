// Stand-in for the in-app billing add-on: the store always answers unpaid, so nothing is bought
// or restored and nothing is stored.
using UnityEngine;

public class GSF_InAppController
{
	static GSF_InAppController instance;

	public static GSF_InAppController Instance
	{
		get { return instance ?? (instance = new GSF_InAppController()); }
	}

	public void BuyInAppProduct(int productIndex)
	{
		Engine.Show("purchase of product " + productIndex + ": not paid");
	}

	public void RestorePurchases()
	{
		Engine.Show("restore: nothing was bought");
	}
}
