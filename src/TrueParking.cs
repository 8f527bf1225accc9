/*
 * Sits on the FrontCollider and BackCollider children of a Parking object. Entering a trigger
 * whose tag matches that collider's side sets the side's flag, and leaving clears it. When both
 * flags are set, the spot is marked Parked and its Reached coroutine starts.
 */
using UnityEngine;

public class TrueParking : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collider)
	{

		if(collider.gameObject.tag				==		"ParkingFront" && transform.name	==	"FrontCollider")
		{
			transform.parent.gameObject.GetComponent<Parking>().FrontParked		=		true;
		}
		if(collider.gameObject.tag				==		"ParkingBack" && transform.name	==	"BackCollider")
		{
			transform.parent.gameObject.GetComponent<Parking>().BackParked		=		true;
		} 
		// This check runs after every enter, so whichever side arrives second completes the
		// parking.
		if(transform.parent.gameObject.GetComponent<Parking>().FrontParked && transform.parent.gameObject.GetComponent<Parking>().BackParked)
		{
			transform.parent.gameObject.GetComponent<Parking>().Parked		=		true;
			transform.parent.gameObject.GetComponent<Parking>().StartCoroutine("Reached");
		}
	}
	void OnTriggerExit(Collider collider)
	{		
		
		if(collider.gameObject.tag				==		"ParkingFront" && transform.name	==	"FrontCollider")
		{
			transform.parent.gameObject.GetComponent<Parking>().FrontParked		=		false;
		}
		if(collider.gameObject.tag				==		"ParkingBack" && transform.name	==	"BackCollider")
		{
			transform.parent.gameObject.GetComponent<Parking>().BackParked		=		false;
		}     
		
	}
}
