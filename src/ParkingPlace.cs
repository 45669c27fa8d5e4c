/*
 * A place's contents are whatever sits on it or its children, and its index is its position in the
 * manager's places array, or -1 if it is not there.
 */
using System;
using UnityEngine;

public class ParkingPlace : MonoBehaviour
{
    public bool IsEmpty() => GetPlane() == null && GetBox() == null;
    public Plane GetPlane() => GetComponentInChildren<Plane>();
    public GiftBox GetBox() => GetComponentInChildren<GiftBox>();
    public int GetPlaceIndex() => Array.IndexOf(HomeController.instance.parkingManager.places, this);
}
