/*
 * Lists each prefab's level and price: indexes 0 to 7 cost coins and 8 and up cost rubies, e.g.
 * level 9 at 5 rubies.
 */
using System.Linq;
using Bravivio;
using UnityEngine;
using UnityEngine.UI;

public class ShopDialog : MonoBehaviour
{
    public void ShowDialog()
    {
        GetComponent<Text>().text = string.Join("\n", HomeController.instance.planePrefabs.Select((plane, index) => "Level " + plane.level + ": "
            + (index >= 8 ? Utils.GetPriceRuby(index) + " rubies" : Utils.GetPrice(index) + " coins")));
    }
}
