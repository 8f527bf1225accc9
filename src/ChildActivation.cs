using UnityEngine;

public class ChildActivation : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Activates every direct child once. Grandchildren keep their own active flags.
		for (int i=0; i< transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(true);
		}

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
