/*
 * Slides a level-selection panel in and out. While moving forward, each frame moves every Left
 * element 10 units right, every Right element 10 units left and Down 10 units up, for up to 89
 * steps. In reverse the same steps are undone until loop reaches 0. ReverseSelection starts that
 * retrace, and 1.5 seconds later it brings up the game-mode panel with its reverse flag cleared,
 * swaps the canvases and deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CanvasPositionLevelSelection : MonoBehaviour {
	public Canvas mycanvas;
	public Canvas othercanvas;
	public RectTransform[] Left;
	public RectTransform[] Right;
	public RectTransform Down;
	public int loop;
	public bool reverse;
	public GameModeController Script;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 89 steps of 10 units give each element a total travel of 890 units.
		if(loop <89 && !reverse)
		{
			for(int i=0;i<Left.Length;i++)
			{
				Left[i].anchoredPosition = new Vector2(Left[i].anchoredPosition.x+10f,Left[i].anchoredPosition.y);
			}
			for(int i=0;i<Right.Length;i++)
			{
				Right[i].anchoredPosition = new Vector2(Right[i].anchoredPosition.x-10f,Right[i].anchoredPosition.y);
			}
			Down.anchoredPosition = new Vector2(Down.anchoredPosition.x,Down.anchoredPosition.y+10f);
			loop++;
		}
		// Reverse steps once per frame while loop is above 0, counting back down.
		if (loop > 0 && reverse)
		{
			for(int i=0; i<Left.Length;i++)
			{
				Left[i].anchoredPosition = new Vector2(Left[i].anchoredPosition.x-10f,Left[i].anchoredPosition.y);
			}
			for(int i=0; i<Right.Length;i++)
			{
				Right[i].anchoredPosition = new Vector2(Right[i].anchoredPosition.x+10f,Right[i].anchoredPosition.y);
			}
			Down.anchoredPosition = new Vector2(Down.anchoredPosition.x,Down.anchoredPosition.y-10f);
			loop--;
		}
	}
	/// <summary>
	/// Clearing reverse resumes the slide-in from whatever step loop is at.
	/// </summary>
	public void ForwardSelection()
	{
		reverse = false;
	}
	public void ReverseSelection()
	{
		reverse = true;
		StartCoroutine("NextCanvas");

	}
	/// <summary>
	/// Script keeps its own loop value, so clearing its reverse flag makes that panel slide in from
	/// wherever it stopped.
	/// </summary>
	IEnumerator NextCanvas()
	{
		yield return new WaitForSeconds(1.5f);
		Script.gameObject.SetActive(true);
		Script.reverse = false;
		mycanvas.gameObject.SetActive(false);
		othercanvas.gameObject.SetActive(true);
		transform.gameObject.SetActive(false);
		
	}
}
