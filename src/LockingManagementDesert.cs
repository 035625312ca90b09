using UnityEngine;

/// <summary>
/// The desert level select. LevelNumber is the level chosen there, 1 to 14, or 0 when none is.
/// </summary>
public class LockingManagementDesert : MonoBehaviour
{
    public static int LevelNumber;
}
