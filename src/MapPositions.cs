/*
 * Acts as a minimap marker. It takes its colour from the tracked object's name (green for the
 * player, red for a thief, blue for a civilian), follows that object's x and z while keeping its
 * own height, and is hidden while the object is inactive.
 */
using UnityEngine;

public class MapPositions : MonoBehaviour {

	public GameObject TargetOriginal;
	bool ColorChanged;

	// Use this for initialization
	void Start () {


		if(TargetOriginal.transform.name=="Player")
		{
			renderer.material.color		=		Color.green;
		}
		else if(TargetOriginal.transform.name=="Theif")
		{
			renderer.material.color		=		Color.red;
		}
		else if(TargetOriginal.transform.name=="Civilian")
		{
			renderer.material.color		=		Color.blue;
		}
	}
	
	// Update is called once per frame
	void Update () {
	

		if(TargetOriginal.activeSelf)
		{
			renderer.enabled				=		true;

			transform.position				=		new Vector3(TargetOriginal.transform.position.x,transform.position.y,TargetOriginal.transform.position.z);
		}
		else
		{
			renderer.enabled				=		false;
		}

	}
}
