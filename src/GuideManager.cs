/*
 * After a delay the hand shows until two planes have been bought, and HideGuides hides it at once.
 */
using Bravivio;
using UnityEngine;

public class GuideManager : MonoBehaviour
{
    public GameObject hand;

    public void UpdateAfter(float seconds) => Timer.Schedule(this, seconds, () => hand.SetActive(!Utils.IsGuideDone()));
    public void HideGuides() => hand.SetActive(false);
}
