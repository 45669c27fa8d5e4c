/*
 * SpawnPlaces creates count places as children; the manager then finds the first empty place and
 * opens every gift box parked in any place.
 */
using System.Linq;
using UnityEngine;

public class ParkingManager : MonoBehaviour
{
    public int count = 12;
    public ParkingPlace[] places;

    public void SpawnPlaces()
    {
        places = new ParkingPlace[count];
        for (int i = 0; i < count; i++)
        {
            places[i] = new GameObject("Place " + i).AddComponent<ParkingPlace>();
            places[i].transform.SetParent(transform);
        }
    }

    /// <summary>
    /// Null when every place holds a plane or a box; the scan runs in index order, so place 0 fills
    /// first.
    /// </summary>
    public ParkingPlace GetEmptyPlace() => places.FirstOrDefault(place => place.IsEmpty());
    /// <summary>
    /// An index out of range gives null instead of throwing.
    /// </summary>
    public ParkingPlace GetPlace(int index) => index >= 0 && index < places.Length ? places[index] : null;

    public void OpenGiftBoxes()
    {
        foreach (GiftBox box in places.Select(place => place.GetBox()).Where(box => box != null))
        {
            box.Open();
        }
    }
}
