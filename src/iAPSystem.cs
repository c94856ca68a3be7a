using UnityEngine;

/// <summary>
/// In-app purchases, on the main camera. Buying or restoring globalScript.unlockAlliAP unlocks
/// everything; nothing else is unlocked.
/// </summary>
public class iAPSystem : MonoBehaviour
{
	public void BuyProductID(string productId)
	{
		if (appStore.buy(productId))
			processPurchase(productId);
	}

	public void RestorePurchases()
	{
		foreach (string productId in appStore.restore())
			processPurchase(productId);
	}

	void processPurchase(string productId)
	{
		if (productId == globalScript.unlockAlliAP)
			PlayerPrefs.SetInt("isAllUnlocked", 1);
	}
}
