/*
 * A component holding the ship's bullet count and health points, which Host sets.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    public int bullets;
    public int HealthPoints;
}
