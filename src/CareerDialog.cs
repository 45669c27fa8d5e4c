using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CareerDialog : MonoBehaviour
{
    /// <summary>Shows the highest plane level standing in the parking lot, 0 when it is empty.</summary>
    public void ShowDialog()
    {
        GetComponent<Text>().text = "Highest level: " + HomeController.instance.parkingManager.places
            .Select(place => place.GetPlane()).Where(plane => plane != null).Select(plane => plane.level).DefaultIfEmpty(0).Max();
    }
}
