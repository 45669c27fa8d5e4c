/*
 * A PlayerPrefs subclass with nothing added, so its static calls use PlayerPrefs's store.
 */
using UnityEngine;

public class CPlayerPrefs : PlayerPrefs
{
}
