using UnityEngine;

/// <summary>
/// Attach this script to the arrow on your minimap.
/// Your arrow should point upwards in the image, as this arrow is rotated to
/// match the player.
/// </summary>
[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
    //A reference to the RectTransform for the speed
    private RectTransform _arrowRect;

    //Properties
    public RectTransform ArrowRect
    {
        get
        {
            if (!_arrowRect)
            {
                _arrowRect = GetComponent<RectTransform>();

                // With no RectTransform this logs and returns null, and the lookup repeats on
                // every access.
                if (!_arrowRect)
                {
                    Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
                }
            }

            return _arrowRect;
        }
    }

    //Sets the rotation of your arrow.
    public void rotate(Quaternion quat)
    {
        // This sets the world rotation, so a parent's rotation is not added on top.
        ArrowRect.rotation = quat;
    }
}
