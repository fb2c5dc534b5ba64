/*
 * Shared weapon settings: cash per scoring hit, and Dummy damage.
 */
using UnityEngine;

public class WeaponExtension : MonoBehaviour
{
    public int EARN_CASH = 1;
    public int Damage = 1;
}
