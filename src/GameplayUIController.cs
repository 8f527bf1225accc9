/*
 * Handles the gameplay screen's buttons. Pause and help freeze the game with Time.timeScale 0 and
 * hide the HUD and joystick camera, and resume undoes both. Next and replay reload the current
 * scene, so GameplayController restarts from the stored level number, while home loads the main
 * menu.
 */
using UnityEngine;

public class GameplayUIController : MonoBehaviour {
	
	public Canvas pauseCanvas, HUDCanvas,HelpCanvas;
	public Camera JoyStick;
	int levelno;
	int unLockedLevels;
	
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnMoreGames()
	{
		Application.OpenURL("market://search?q=pub:Example Publisher");
	}
	public void OnHelp()
	{
		
		Debug.Log("Helppressed");
		HUDCanvas.gameObject.SetActive(false);
		JoyStick.gameObject.SetActive(false);
		HelpCanvas.gameObject.SetActive(true);
		Time.timeScale 			= 0;
	}
	
	public void OnPause()
	{
		AdNetwork.showLeadBoltInterstitial();
		Debug.Log("pausepressed");
		HUDCanvas.gameObject.SetActive(false);
		JoyStick.gameObject.SetActive(false);
		pauseCanvas.gameObject.SetActive(true);
		Time.timeScale			= 0;
	}
	
	public void OnResume()
	{
		Debug.Log("Resumepressed");
		Time.timeScale			= 1;
		HelpCanvas.gameObject.SetActive(false);
		pauseCanvas.gameObject.SetActive(false);
		HUDCanvas.gameObject.SetActive(true);
		JoyStick.gameObject.SetActive(true);
	}
	
	public void OnNext()
	{
		// Stores the following level and raises the unlock count if needed; e.g. from level 4 with
		// 4 unlocked, both become 5. The reloaded scene's GameplayController sets timeScale back
		// to 1.
		levelno 				= 		PlayerPrefs.GetInt("levelNumber");
		unLockedLevels			= 		PlayerPrefs.GetInt("unlockedLevels");
		
		PlayerPrefs.SetInt("levelNumber",levelno+1);
		
		if(unLockedLevels		<=		levelno)
			PlayerPrefs.SetInt("unlockedLevels", levelno+1);
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void OnReplay()
	{
		StartCoroutine(AdNetworkID_Android.ShowUnityAds());
		
		Time.timeScale			= 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void OnHome()
	{
		Time.timeScale			= 1;
		Application.LoadLevel("MainMenuScene");
	}
	
	public void OnLeft()
	{}
	
	public void OnRight()
	{}
	
	public void OnForward()
	{}
	
	public void OnReverse()
	{}
	
}
