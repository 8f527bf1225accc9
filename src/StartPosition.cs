using UnityEngine;

/// <summary>
/// Places the object on the first waypoint of its hoMove path before any Start runs.
/// </summary>
public class StartPosition : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		hoMove script1			=	this.GetComponent<hoMove>();
		GameObject obj	=	script1.pathContainer.transform.GetChild(0).gameObject;
		this.transform.position	= 	obj.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
