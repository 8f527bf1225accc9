// Stand-in for hoMove, the asset-store waypoint mover: a small working replacement written from
// its callers (AttackHandling, Parking, StartPosition, TheifHandling), with only what they call.
using UnityEngine;

/// <summary>
/// Walks its object from waypoint to waypoint of pathContainer's children, in order, at speed
/// units a second, and stops at the last one.
/// </summary>
public class hoMove : MonoBehaviour
{
	public Transform pathContainer;
	public float speed = 2f;
	/// <summary>For walkers placed in a scene that start on their own.</summary>
	public bool moveOnStart;
	int next;
	bool moving;

	void Start()
	{
		if (moveOnStart)
			StartMove();
	}

	/// <summary>Starts from the first waypoint; it needs nothing that Start sets.</summary>
	public void StartMove()
	{
		transform.position = pathContainer.GetChild(0).position;
		next = 1;
		moving = true;
	}

	public void Stop()
	{
		moving = false;
		next = 0;
	}

	public void Pause() { moving = false; }
	public void Resume() { moving = next > 0; }

	void Update()
	{
		if (!moving || next >= pathContainer.childCount)
			return;
		Vector3 to = pathContainer.GetChild(next).position - transform.position;
		float step = speed * Time.deltaTime;
		if (to.magnitude <= step)
			transform.position = pathContainer.GetChild(next++).position;
		else
			transform.position = transform.position + to.normalized * step;
	}
}
