using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attach this script to the image you choose as the map.
/// </summary>
[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;

    #region Properties

    public RectTransform InnerMapRect
    {
        get
        {
            // Unity's bool operator treats a destroyed component as false, so the lookup reruns
            // instead of returning a dead reference.
            if (!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }

    #endregion

    /// <summary>
    /// Returns the pixel radius of the map (half the width).
    /// </summary>
    public float getMapRadius()
    {
        Vector3[] mapcorners = new Vector3[4];

        InnerMapRect.GetLocalCorners(mapcorners);

        float mapWidth;

        //InnerMap is square
        if (Mathf.Abs(mapcorners[0].x) < Mathf.Abs(mapcorners[0].y))
        {
            mapWidth = Mathf.Abs(mapcorners[0].x);
        }
        else
        {
            mapWidth = Mathf.Abs(mapcorners[0].y);
        }

        return mapWidth;
    }
}
