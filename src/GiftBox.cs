/*
 * A box remembers a plane index and a place; Open, called directly or two seconds after
 * StartAutoOpen, destroys the box and spawns that plane at that place.
 */
using UnityEngine;

public class GiftBox : MonoBehaviour
{
    public int planeIndex;
    public ParkingPlace parkPlace;

    public void SetUpBox(int index, ParkingPlace place) => (planeIndex, parkPlace) = (index, place);
    public void StartAutoOpen() => Timer.Schedule(this, 2f, Open);

    public void Open()
    {
        Destroy(gameObject);
        HomeController.instance.SpawnAPlane(planeIndex, parkPlace, true);
    }
}
