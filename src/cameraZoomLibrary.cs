using UnityEngine;

public class cameraZoomLibrary : MonoBehaviour
{

    // Use this for initialization
    Camera thisCamera;
    void Start()
    {
        thisCamera = Camera.main;
    }

    /// <summary>
    /// Moves this object toward zoomTowards by amount / orthographicSize, then shrinks the size by
    /// amount. For example, size 5 and amount 1 moves 20% of the way and leaves size 4. Amount must
    /// stay below the current size.
    /// </summary>
    public void ZoomOrthoCamera(Vector3 zoomTowards, float amount)
    {
        // Calculate how much to move towards the position we want to zoom towards
        float multiplier = (1.0f / thisCamera.orthographicSize * amount);

        // Move camera
        transform.position += (zoomTowards - transform.position) * multiplier;

        // Zoom camera
        thisCamera.orthographicSize -= amount;
    }

}
