using UnityEngine;

public class CanvasPosition : MonoBehaviour {
	public RectTransform[] CanvasObject;
	int i;
	public int loop = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// loop counts element moves, not frames. With 3 objects it stops after 84 frames, each
		// object moved 840 units down.
		if (loop <252)
		{
			for(i =0;i < CanvasObject.Length;i++)
			{
				loop++;
				CanvasObject[i].anchoredPosition = new Vector2(CanvasObject[i].anchoredPosition.x,CanvasObject[i].anchoredPosition.y - 10f);
			}
		}
		
	}
}
