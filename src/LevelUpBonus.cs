/*
 * Writes the new level into the panel's Text, e.g. "Level up: 2".
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpBonus : MonoBehaviour
{
    public void ShowLevelUpBonus(int newLevel)
    {
        GetComponent<Text>().text = "Level up: " + newLevel;
    }
}
