/*
 * Forwards ruby purchase buttons to the purchaser by index and shows rewarded ads, crediting
 * currency when a reward arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class RubyShop : MonoBehaviour
{
    public Text rewardValueText;
    private void Start()
    {
        // Plain assignment replaces any earlier reward handler.
        GoogleMgr.OnRewardReceive = onRewardBack;
        for (int i = 0; i < Purchaser.instance.iapItems.Length; i++)
        {
        }
    }

    public void BuyRuby(int index)
    {
        Purchaser.instance.BuyProduct(index);
    }

    public void Watch_VIDEO()
    {
        GoogleMgr.Instance.ShowAd(GoogleMgr.AdType.RewardAd);
    }

    private void onRewardBack()
    {
        CurrencyController.CreditBalance(2, 3f);
    }
}
