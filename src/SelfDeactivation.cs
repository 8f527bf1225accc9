using UnityEngine;

/// <summary>
/// Deactivates itself once LastObject has been seen active and then goes inactive.
/// </summary>
public class SelfDeactivation : MonoBehaviour {


	public GameObject LastObject;
	int wasActive;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(LastObject.activeSelf)
		{
			wasActive		=		1;
		}
		// The wasActive latch stops it firing when LastObject starts out inactive.
		if(!LastObject.activeSelf && wasActive==1)
		{
			this.transform.gameObject.SetActive(false);
		}
	}
}
