/*
 * Drives a thief whose hoMove component sits two levels up. The thief is placed at its path's
 * first waypoint and stopped, then starts running once the player is within 7 units. On contact
 * with the object named ArabianHorseJockey it stops, adds score after 1 s and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class TheifHandling : MonoBehaviour {

	hoMove HM;
	public GameObject Player;
	bool StartRunning;
	// Use this for initialization
	void Start () {
		HM		=		this.transform.parent.transform.parent.GetComponent<hoMove>();
		GameObject	obj		=	HM.pathContainer.transform.GetChild(0).gameObject;
		this.transform.parent.transform.parent.transform.position	=	obj.transform.position;
		HM.Stop();
	}
	void Update () {
		if(!StartRunning)
		{
			
			if(Vector3.Distance(this.transform.parent.transform.parent.transform.position,Player.transform.position)<7f)
			{
				HM.StartMove();
				StartRunning	=		true;
			}
			
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.gameObject.name		==		"ArabianHorseJockey")
		{
			HM.Pause();
			HM.GetComponent<Animation>().Stop();
			StartCoroutine("TheifKilled");						
		}		
	}
	
	IEnumerator TheifKilled()
	{
		yield return new WaitForSeconds(1);		
		// SendMessage reaches ThiefKilledAddition by name on the object named GameplayController.
		GameObject.Find("GameplayController").gameObject.SendMessage("ThiefKilledAddition");
		this.transform.parent.transform.parent.gameObject.SetActive(false);
		StopCoroutine("TheifKilled");
	}
}
