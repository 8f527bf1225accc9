/*
 * Slides the game-mode panel in over 47 frames and back out when reversed. Each frame moves Left
 * right and down, Right left and down, and Down up, by 10 units on each axis. ReverseSelection
 * shows an interstitial through AdNetwork and starts the retrace. After 0.8 seconds it activates
 * the level-selection panel with reverse cleared, swaps the canvases and deactivates itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameModeController: MonoBehaviour {
	public Canvas mycanvas;
	public Canvas othercanvas;
	public RectTransform Left;
	public RectTransform Right;
	public RectTransform Down;
	public int loop;
	public bool reverse;
	public CanvasPositionLevelSelection Script;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// After 47 steps, Left has moved (+470, -470), Right (-470, -470) and Down (0, +470).
		if(loop <47 && !reverse)
		{
		Left.anchoredPosition = new Vector2(Left.anchoredPosition.x+10f,Left.anchoredPosition.y-10f);
		Right.anchoredPosition = new Vector2(Right.anchoredPosition.x-10f,Right.anchoredPosition.y-10f);
		Down.anchoredPosition = new Vector2(Down.anchoredPosition.x,Down.anchoredPosition.y+10f);
		loop++;
		}
		// The reverse retrace counts loop back down to 0, undoing one step per frame.
		if (loop > 0 && reverse)
		{
		Left.anchoredPosition = new Vector2(Left.anchoredPosition.x-10f,Left.anchoredPosition.y+10f);
		Right.anchoredPosition = new Vector2(Right.anchoredPosition.x+10f,Right.anchoredPosition.y+10f);
		Down.anchoredPosition = new Vector2(Down.anchoredPosition.x,Down.anchoredPosition.y-10f);
		loop--;
		}

	}
	public void ForwardSelection()
	{
		reverse = false;
	}
	/// <summary>
	/// The ad call runs before the reverse flag is set, so the slide-out starts on the next Update.
	/// </summary>
	public void ReverseSelection()
	{
		AdNetwork.showLeadBoltInterstitial();
		reverse = true;
		StartCoroutine("NextCanvas");
		
	}
	IEnumerator NextCanvas()
	{
		yield return new WaitForSeconds(0.8f);
		Script.gameObject.SetActive(true);

		// The level panel resumes sliding in from its current loop value.
		Script.reverse = false;
		mycanvas.gameObject.SetActive(false);
		othercanvas.gameObject.SetActive(true);
		transform.gameObject.SetActive(false);
		
	}
}
