using UnityEngine;

/// <summary>
/// The inventory's choice, read by a hunting scene. Gun is the gun chosen, 1 to 5; Selected is set
/// when a level ends with Next and cleared by MenuBack.
/// </summary>
public class GunManager : MonoBehaviour
{
    public static int Gun;
    public static bool Selected;
}
