using UnityEngine;

/// <summary>
/// Shows its children one at a time, in order, and moves on when the current one deactivates
/// itself.
/// </summary>
public class NextLevelActivation : MonoBehaviour {
	
	int CurrentParkingLevel;
	
	// Use this for initialization
	void Start () {
		this.transform.GetChild(CurrentParkingLevel).gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// Stops at the last child, so the index never goes out of range.
		if(!this.transform.GetChild(CurrentParkingLevel).gameObject.activeSelf && CurrentParkingLevel < (this.transform.childCount-1))
		{
			this.transform.GetChild(++CurrentParkingLevel).gameObject.SetActive(true);
		}
	}
}
