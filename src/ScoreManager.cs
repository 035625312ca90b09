using UnityEngine;

/// <summary>
/// Keeps the player's score. It lives in PlayerPrefs under "Score", so the points paid by Bonus in
/// the menu and by the animals in a hunt add up across scenes.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public void AddScore(int points)
    {
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + points);
    }
}
