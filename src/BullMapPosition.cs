using UnityEngine;

public class BullMapPosition : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		// renderer.material gives this object its own material copy, so the green tint does not
		// change shared users.
		transform.renderer.material.color = Color.green;
	}
	// Update is called once per frame
	void Update () 
	{

	}
}
