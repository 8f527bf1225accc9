/*
 * Reads the cross-platform axes and jump button each frame and turns them into a world-space
 * direction relative to the main camera. That direction is then handed to Ball.Move on the physics
 * step.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;

namespace UnitySampleAssets.Vehicles.Ball
{
	public class BallUserControl : MonoBehaviour {
		private Ball ball;
		private Vector3 move;
		private Transform cam;
		private Vector3 camForward;
		private bool jump;

		private void Awake () {
			ball = GetComponent<Ball>();
			if (Camera.main != null)
			{
				cam = Camera.main.transform;
			}
			else
			{
				Debug.LogWarning("Warning: no main camera found. Ball needs a Camera tagged \"MainCamera\", for camera-relative controls.");
			}
		}

		private void Update () {
			float h = CrossPlatformInputManager.GetAxis("Horizontal");
			float v = CrossPlatformInputManager.GetAxis("Vertical");
			jump = CrossPlatformInputManager.GetButton("Jump");
			if (cam != null)
			{
				// Dropping y before normalizing keeps a tilted camera from slowing movement. For
				// example, (0, -0.6, 0.8) becomes (0, 0, 1).
				camForward = Vector3.Scale(cam.forward, new Vector3(1f, 0f, 1f)).normalized;
				// Normalizing makes diagonal input as fast as straight input. Any non-zero input
				// has length 1, and zero input stays zero.
				move = (v * camForward + h * cam.right).normalized;
			}
			else
			{
				move = (v * Vector3.forward + h * Vector3.right).normalized;
			}
		}

		private void FixedUpdate () {
			ball.Move(move, jump);
			// Clearing jump here means a physics step with no Update in between sends no jump.
			jump = false;
		}
	}
}
