using UnityEngine;

/// <summary>
/// The jungle level select. LevelNumberJ is the level chosen there, 1 to 14, or 0 when none is.
/// </summary>
public class LockingManagementJungle : MonoBehaviour
{
    public static int LevelNumberJ;
}
