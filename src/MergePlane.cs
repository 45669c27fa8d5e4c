/*
 * Shows the level after the prefab at fromIndex: index 2, which is level 3, shows level 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class MergePlane : MonoBehaviour
{
    public void ShowMergePlane(int fromIndex)
    {
        GetComponent<Text>().text = "New plane: level " + (HomeController.instance.planePrefabs[fromIndex].level + 1);
    }
}
