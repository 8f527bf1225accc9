/*
 * Freezes a walker when the jockey or player collides with it. On a jockey hit only, it waits
 * three seconds, reports a civilian kill to the object named GameplayController, restores movement
 * and hides the walker.
 */
using UnityEngine;
using System.Collections;

public class AttackHandling : MonoBehaviour {
	int i=0;
	bool collided = false;
	GameObject bull;
	hoMove HM;
	void Start () {
		// Only the grandparent is searched for hoMove, so this collider must sit two levels below
		// the moving root that the coroutine later deactivates.
		HM = transform.parent.parent.GetComponent<hoMove>();
	}

	void Update (){
	}

	void OnCollisionEnter(Collision collision){

		if(collision.collider.gameObject.name == "ArabianHorseJockey" || collision.collider.gameObject.name == "Player"){
			HM.Pause();
			HM.animation.enabled = false;
			collided = true;
			if(collision.collider.gameObject.name == "ArabianHorseJockey")
			StartCoroutine("CivilianDisAppear");
		}
	}

	IEnumerator CivilianDisAppear()
	{
		yield return new WaitForSeconds(3);

		GameObject.Find("GameplayController").gameObject.SendMessage("CivilianKilledAddition");
		// Movement and animation are restored before the root is deactivated.
		HM.Resume();
		HM.animation.enabled = true;
		transform.parent.parent.gameObject.SetActive(false);
		StopCoroutine("CivilianDisAppear");
	}
}
