using UnityEngine;

public class DrawGizmos : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
    
    }
	
	// Update is called once per frame
	void Update ()
    {
    
    }

    /// <summary>
    /// Draws a red sphere of radius 1 at this object in the Scene view, even when the object has no
    /// mesh.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 1);
    }
}
