/*
 * Acts only in the store's payment callback: a ruby item credits its count to currency 2, and
 * remove-ads sets the ads_removed pref that CUtils.IsAdsRemoved checks.
 */
using System;
using Stores;
using UnityEngine;

public class Purchaser : MonoBehaviour
{
    [Serializable]
    public class IAPItem
    {
        public string productId;
        public int rubies;
    }

    public static Purchaser instance;

    public IAPItem[] iapItems;
    public string removeAdProductId;

    private void Awake() => instance = this;

    public void BuyProduct(int index) => Store.Buy(iapItems[index].productId, () => CurrencyController.CreditBalance(2, iapItems[index].rubies));
    public void BuyRemoveAd() => Store.Buy(removeAdProductId, SaveAdsRemoved);

    public void RestorePurchases()
    {
        // On restore only remove-ads is acted on; ruby items add nothing.
        Store.Restore(productId =>
        {
            if (productId == removeAdProductId)
            {
                SaveAdsRemoved();
            }
        });
    }

    private void SaveAdsRemoved() => CPlayerPrefs.SetInt("ads_removed", 1);
}
