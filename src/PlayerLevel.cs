/*
 * A behaviour that adds no members to MonoBehaviour.
 */
using UnityEngine;

public class PlayerLevel : MonoBehaviour
{
}
