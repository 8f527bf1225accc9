/*
 * Represents a parking spot whose flags are set by TrueParking. Once Parked, Reached activates
 * every child of Civilians, starts their hoMove paths, hides them after 3 s and then deactivates
 * this spot.
 */
using UnityEngine;
using System.Collections;

public class Parking : MonoBehaviour {


	public bool Parked, FrontParked, BackParked;
	public GameObject Civilians;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(FrontParked)
		{
			Debug.Log("front parked");
		}
		if(BackParked)
		{
			Debug.Log("back parked");
		}
	}

	public IEnumerator Reached()
	{
		if(Parked)
		{
			int i	=	0;
			for(; i < Civilians.transform.childCount; i++)
			{
				Civilians.transform.GetChild(i).gameObject.SetActive(true);
				hoMove HM						=		Civilians.transform.GetChild(i).GetComponent<hoMove>();
				HM.StartMove();
			}
			yield return new WaitForSeconds(3);
			
			for(i =		0; i < Civilians.transform.childCount; i++)
			{
				Civilians.transform.GetChild(i).gameObject.SetActive(false);				
			}
			
			// Deactivating the spot is what ParkingActivation watches before it enables the next
			// one.
			gameObject.SetActive(false);
			
		}
	}
}
