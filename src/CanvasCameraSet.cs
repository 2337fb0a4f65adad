using UnityEngine;

/// <summary>
/// Gives the canvas the main camera at start so a camera-space canvas renders without a camera
/// assigned in the scene.
/// </summary>
public class CanvasCameraSet : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
