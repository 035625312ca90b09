using UnityEngine;

/// <summary>
/// The mountain level select. LevelNumberM is the level chosen there, 1 to 14, or 0 when none is.
/// </summary>
public class LockingManagementMountain : MonoBehaviour
{
    public static int LevelNumberM;
}
