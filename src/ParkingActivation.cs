/*
 * Enables child spots one at a time, turning on the next child once the current one is inactive.
 * After children 0 and 1 are both inactive, the parent is deactivated, so at least two children
 * are needed.
 */
using UnityEngine;

public class ParkingActivation : MonoBehaviour {
	
	int CurrentParkingRectangle;
	
	// Use this for initialization
	void Start () {
		this.transform.GetChild(CurrentParkingRectangle).gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if(!this.transform.GetChild(CurrentParkingRectangle).gameObject.activeSelf && CurrentParkingRectangle < (this.transform.childCount-1))
		{
			this.transform.GetChild(++CurrentParkingRectangle).gameObject.SetActive(true);
		}
		if(!this.transform.GetChild(0).gameObject.activeSelf && !this.transform.GetChild(1).gameObject.activeSelf)
		{
			this.transform.parent.gameObject.SetActive(false);
		}
	}
}
