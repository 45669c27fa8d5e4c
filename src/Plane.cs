/*
 * After the delay the plane asks the slot manager for a slot and counts as flying only if it got
 * one.
 */
using UnityEngine;

public class Plane : MonoBehaviour
{
    public int level;
    public bool flying;
    public ParkingPlace parkingPlace;

    public void StartFlyInSecond(float seconds)
    {
        Timer.Schedule(this, seconds, () => flying = HomeController.instance.slotManager.TakeSlot(this));
    }
}
