/*
 * Shows text by turning its message object on and schedules that object off after the given
 * seconds; each call schedules its own hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour
{
    public static Toast instance;

    public Text message;

    private void Awake() => instance = this;

    public void ShowMessage(string text, float seconds)
    {
        message.text = text;
        message.gameObject.SetActive(true);
        Timer.Schedule(this, seconds, () => message.gameObject.SetActive(false));
    }
}
