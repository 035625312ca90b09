using UnityEngine;

/// <summary>
/// Attach this script to the game object that will hold your player/map markers.
/// </summary>
[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{
    private RectTransform _rectTransform;

    #region Properties

    public RectTransform MarkerGroupRect
    {
        get
        {
            // RequireComponent keeps a RectTransform on this object, so the lookup normally runs
            // once per instance.
            if (!_rectTransform)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }

    #endregion
}
