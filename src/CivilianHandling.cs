/*
 * Stops a civilian's animation when the Hips or ArabianHorseJockey collider hits it. Two seconds
 * later the civilian root, two levels up, is hidden. Only a jockey hit reports a civilian kill.
 */
using UnityEngine;
using System.Collections;

public class CivilianHandling : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){
		
		if(collision.collider.gameObject.name == "Hips" || collision.collider.gameObject.name == "ArabianHorseJockey"){
			// The Animation component lives on the grandparent, the same root that is deactivated
			// later.
			transform.parent.parent.animation.Stop();
			if(collision.collider.gameObject.name == "ArabianHorseJockey")
				StartCoroutine("CivilianKilled");
			if(collision.collider.gameObject.name == "Hips")
				StartCoroutine("CivilianKilledByTheif");
		}
	}
	
	IEnumerator CivilianKilled()
	{
		yield return new WaitForSeconds(2);
		
		GameObject.Find("GameplayController").gameObject.SendMessage("CivilianKilledAddition");
		transform.parent.parent.gameObject.SetActive(false);
		StopCoroutine("CivilianKilled");
	}
	/// <summary>
	/// The Hips path removes the civilian without changing the kill count.
	/// </summary>
	IEnumerator CivilianKilledByTheif()
	{
		yield return new WaitForSeconds(2);
		
		transform.parent.parent.gameObject.SetActive(false);
		StopCoroutine("CivilianKilledByTheif");
	}
}
