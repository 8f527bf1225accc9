using UnityEngine;
public class ColorHandling : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Components above 1 are passed to the material as is, with red weighted above green and
		// blue.
		transform.GetComponent<SpriteRenderer>().material.color= new Color(3f,2f,2f,1f);
	}
		
	// Update is called once per frame
	void Update () {
	
	}
}
