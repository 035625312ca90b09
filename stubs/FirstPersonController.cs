// Stand-in for the first-person controller asset, which no registry serves: its three
// behaviours, holding just the fields that src/ reads and writes.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon;
}
