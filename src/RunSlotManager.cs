using System;
using System.Linq;
using UnityEngine;

public class RunSlotManager : MonoBehaviour
{
    public int count = 10;
    private Plane[] slots;

    /// <summary>A flying plane of level L earns 2^(L-1) coins a second.</summary>
    public int EarningPerSec => slots.Where(plane => plane != null).Sum(plane => 1 << (plane.level - 1));

    public void InitSlots() => slots = new Plane[count];

    public bool TakeSlot(Plane plane)
    {
        int index = Array.IndexOf(slots, null);
        if (index >= 0)
        {
            slots[index] = plane;
        }
        return index >= 0;
    }
}
