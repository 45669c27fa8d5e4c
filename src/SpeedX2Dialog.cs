/*
 * Shows on when the speed_x2 pref is 1 and off otherwise.
 */
using Bravivio;
using UnityEngine;
using UnityEngine.UI;

public class SpeedX2Dialog : MonoBehaviour
{
    public void ShowDialog()
    {
        GetComponent<Text>().text = "Speed x2: " + (Utils.IsSpeedX2() ? "on" : "off");
    }
}
