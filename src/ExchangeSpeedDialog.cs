/*
 * Writes the ruby balance, currency 2, into the panel's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeSpeedDialog : MonoBehaviour
{
    public void ShowDialog()
    {
        GetComponent<Text>().text = "Rubies: " + CurrencyController.GetBalance(2);
    }
}
