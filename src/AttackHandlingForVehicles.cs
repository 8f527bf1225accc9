/*
 * Halts an AI car when the jockey or player hits it. After 0.6 seconds it reports a car kill to
 * GameplayController and deactivates the car.
 */
using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Car;

public class AttackHandlingForVehicles : MonoBehaviour {
	bool collided = false;
	WP WP;
	CarAIControl CAC;
	void Start () {
		WP = GetComponent<WP>();
		CAC = GetComponent<CarAIControl>();
	}

	void Update (){
	}

	void OnCollisionEnter(Collision collision){

		if(collision.collider.gameObject.name == "ArabianHorseJockey" || collision.collider.gameObject.transform.name == "Player"){
			Debug.Log("ye to gya");
			// WP and CarAIControl are both switched off so nothing keeps driving the car during
			// the delay.
			WP.enabled = false;
			CAC.enabled = false ;
			collided = true;
			StartCoroutine("CarDisAppear");
		}
	}
	
	IEnumerator CarDisAppear()
	{
		yield return new WaitForSeconds(0.6f);

		GameObject.Find("GameplayController").gameObject.SendMessage("CarKilledAddition");
		gameObject.SetActive(false);
	}
}
