using UnityEngine;

/// <summary>
/// Places a vehicle on waypoint 0 and faces it toward waypoint 1, so the path needs at least two
/// points.
/// </summary>
public class StartPositionForVehicles : MonoBehaviour {

	// Use this for initialization
	void Start () {
		WP script1							=		this.GetComponent<WP>();
		GameObject obj						=		script1.Path.transform.GetChild(0).gameObject;
		this.transform.position				= 		obj.transform.position;
		this.transform.LookAt(script1.Path.transform.GetChild(1).gameObject.transform);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
