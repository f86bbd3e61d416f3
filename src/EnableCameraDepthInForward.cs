/*
 * Turns on the camera's depth texture at start, but only when no depth texture mode is already
 * requested.
 */
using UnityEngine;


[RequireComponent(typeof (Camera))]
public class EnableCameraDepthInForward : MonoBehaviour {

    private void Start()
    {
        Set();
    }

	private void Set ()
    {
        if (GetComponent<Camera>().depthTextureMode == DepthTextureMode.None)
            GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
    }
}
