/*
 * Shows the highest level among parked planes, or 0 when no place holds one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CareerDialog : MonoBehaviour
{
    public void ShowDialog()
    {
        GetComponent<Text>().text = "Highest level: " + HomeController.instance.parkingManager.places
            .Select(place => place.GetPlane()).Where(plane => plane != null).Select(plane => plane.level).DefaultIfEmpty(0).Max();
    }
}
