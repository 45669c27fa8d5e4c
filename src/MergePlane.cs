using UnityEngine;
using UnityEngine.UI;

public class MergePlane : MonoBehaviour
{
    /// <summary>Shows the level the merge made, one above the level of the plane index merged.</summary>
    public void ShowMergePlane(int fromIndex)
    {
        GetComponent<Text>().text = "New plane: level " + (HomeController.instance.planePrefabs[fromIndex].level + 1);
    }
}
