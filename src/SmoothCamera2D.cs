/*
 * Camera follow that eases toward keeping target at the centre of the viewport, clamped to fixed
 * limits.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour
{

	public Transform target;
	public float dampTime = 0.5f;

	private Vector3 velocity = Vector3.zero;
	public float limitLeft;
	public float limitRight;
	public float limitTop;
	public float limitBottom;
	
	void Update ()
	{
		if ( target ) {
			Vector3 point = camera.WorldToViewportPoint(target.position);
			// delta is the target's offset from the world point at the viewport centre, at the
			// target's depth; adding it to the camera position centres the target.
			Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
			Vector3 destination = transform.position + delta;
			
			if ( destination.y < limitBottom )	 {
				destination.y = limitBottom;
			} else if ( destination.y > limitTop ) {
				destination.y = limitTop;
			}
			if ( destination.x > limitRight ) {
				destination.x = limitRight;
			} else if ( destination.x < limitLeft ) {
				destination.x = limitLeft;
			}
			// SmoothDamp settles in about dampTime seconds and carries its speed between frames in
			// velocity.
			transform.position = Vector3.SmoothDamp (transform.position, destination, ref velocity, dampTime);
		}
	}
	
	void Start() {
		// Runs one follow step during Start so the camera starts moving on the first frame.
		Update();
	}
}
