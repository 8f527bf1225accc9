// Stand-in for the Unity engine: plain physics. Every collider is a sphere of a radius at its
// transform; the ground is y = 0. Only the members that the game, the example and the tests call.

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class CapsuleCollider : Collider
	{
	}

	/// <summary>Moves its transform straight, never below the ground.</summary>
	public class CharacterController : Collider
	{
		/// <summary>Moves along the ground at speed units a second.</summary>
		public void SimpleMove(Vector3 speed)
		{
			Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
		}

		/// <summary>Whether the last move ended on the ground.</summary>
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			transform.position = new Vector3(p.x, System.Math.Max(p.y, 0), p.z);
			isGrounded = p.y <= 0;
		}
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest sphere the ray meets within maxDistance; a sphere that holds the origin is passed over.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 d = direction.normalized;
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (Collider c in Engine.ActiveColliders())
			{
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, d);
				float aside = Vector3.Dot(toCentre, toCentre) - along * along;
				if (toCentre.magnitude <= c.radius || along < 0 || aside > c.radius * c.radius)
					continue;
				float distance = along - (float)System.Math.Sqrt(c.radius * c.radius - aside);
				if (distance <= hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = distance };
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The colliders on the mask's layers that touch the sphere.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Engine.ActiveColliders().FindAll(c => (layerMask & (1 << c.gameObject.layer)) != 0
				&& Vector3.Distance(c.transform.position, position) < radius + c.radius).ToArray();
		}
	}
}
