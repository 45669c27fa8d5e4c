/*
 * Keeps each balance in prefs under balance_ plus a currency number (0 for coins, 2 for rubies in
 * the texts), and every set calls a static hook that Awake points at the two trimmed texts.
 */
using System;
using UnityEngine;

public class CurrencyController : MonoBehaviour
{
    public static Action onBalanceChanged;

    public TrimNumberText coinsText;
    public TrimNumberText rubiesText;

    private void Awake()
    {
        // Balances can be set only after Awake has assigned this hook, because SetBalance invokes
        // it.
        onBalanceChanged = () =>
        {
            coinsText.text = GetBalance(0).ToString();
            rubiesText.text = GetBalance(2).ToString();
        };
    }

    /// <summary>
    /// Coins default to Config.startCoins (500) until first set; any other currency defaults to 0.
    /// </summary>
    public static float GetBalance(int currency) => CPlayerPrefs.GetFloat("balance_" + currency, currency == 0 ? ConfigController.Config.startCoins : 0);
    public static void CreditBalance(int currency, float value) => SetBalance(currency, GetBalance(currency) + value);
    public static void DebitBalance(int currency, float value) => SetBalance(currency, GetBalance(currency) - value);

    public static void SetBalance(int currency, float value)
    {
        CPlayerPrefs.SetFloat("balance_" + currency, value);
        onBalanceChanged();
    }
}
