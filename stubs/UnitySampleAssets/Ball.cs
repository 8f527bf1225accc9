// Stand-in for the sample assets' Ball: a small working replacement written from its caller
// (BallUserControl), with only what it calls.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Ball
{
	/// <summary>Rolls along the ground at speed units a second, and jumps from it.</summary>
	public class Ball : MonoBehaviour
	{
		public float speed = 5f;
		public float jumpPower = 5f;
		float rise;

		public void Move(Vector3 moveDirection, bool jump)
		{
			if (jump && transform.position.y <= 0)
				rise = jumpPower;
			rise -= 9.81f * Time.deltaTime;
			Vector3 p = transform.position + (moveDirection * speed + Vector3.up * rise) * Time.deltaTime;
			if (p.y <= 0)
			{
				p.y = 0;
				rise = 0;
			}
			transform.position = p;
		}
	}
}
