using UnityEngine;

/// <summary>
/// Transforms the object to look at the opposite of the main camera direction.
/// </summary>
public class LookAtMainCamera : MonoBehaviour
{
	private Transform cameraTransform;

	private void Update()
	{
		// Destroyed Unity objects compare equal to null, so a destroyed camera is fetched again on
		// the next frame.
		if (cameraTransform == null)
		{
			// Requires an enabled camera tagged MainCamera.
			cameraTransform = Camera.main.transform;
		}

		// If the camera's forward is (0,0,1), this object's forward becomes (0,0,-1).
		transform.LookAt(transform.position - cameraTransform.forward, cameraTransform.up);
	}
}
