// Stand-in for the sample assets' CarAIControl: a small working replacement written from its
// callers (WP, AttackHandlingForVehicles), with only what they use.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
	/// <summary>While enabled, turns its car toward target on the ground and drives forward at speed.</summary>
	public class CarAIControl : MonoBehaviour
	{
		public Transform target;
		public float speed = 10f;

		void Update()
		{
			if (target == null)
				return;
			Vector3 to = target.position - transform.position;
			to.y = 0;
			if (to.magnitude < 0.1f)
				return;
			transform.rotation = Quaternion.Euler(0, Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg, 0);
			transform.position = transform.position + transform.forward * speed * Time.deltaTime;
		}
	}
}
