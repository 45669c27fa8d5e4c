/*
 * Shows and pays out offline earnings: the amount is computed once when the panel opens and
 * credited in coins on claim.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfflineEarning : MonoBehaviour
{

    public TrimNumberText valueTxt;
    private float value;

    public void ShowEarning(float time)
    {
        // Earning per second times seconds away times the configured percent; 5 per second for 120
        // seconds at 50 percent gives 300.
        value = HomeController.instance.slotManager.EarningPerSec * time * ConfigController.Config.offlineEarningRate/100f;
        valueTxt.text = value.ToString();
    }

    public void ClaimClick()
    {
        CurrencyController.CreditBalance(0, value);
        HomeController.instance.CloseOffEarning();
    }
}
