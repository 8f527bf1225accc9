/*
 * Awake starts the ad networks before Start shows a HZInterstitialAd interstitial. The back key
 * and the Exit button both show a Chartboost ad with an exit confirmation, whose Yes quits the app
 * and No hides the confirmation.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	
	public Canvas exitCanvas;
	
	void Awake()

	{
		AdNetwork.loadAdNetwork();
		AdNetworkID_Android.InitializeUnityAds(false);
	}
	


	
	// Use this for initialization
	void Start () {
		// Time.timeScale persists across scenes, so a return from a paused or finished game is
		// unfrozen here.
		Time.timeScale					= 1;
		HZInterstitialAd.show(string.Empty);

	}

	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			AdNetwork.showChartboost(); // Chartboost interstitial call
			exitCanvas.gameObject.SetActive(true);
		}
	}
	
	//	---UI Button Functions---
	
	public void OnPlay()
	{
		Application.LoadLevel("LevelSelectionScene");
	}
	
	public void OnMoreGames()
	{
		Application.OpenURL("market://search?q=pub:Example Publisher"); 
	}
	
	public void OnRateUs()
	{
		Application.OpenURL("market://details?id=com.example.city.horse.carriage.transport.sim"); 
	}
	
	public void OnExit()
	{
		AdNetwork.showChartboost();
		exitCanvas.gameObject.SetActive(true);
	}
	
	
	public void OnSettings()
	{

	}
	
	public void OnYes()
	{
		Application.Quit();
	}
	
	public void OnNo()
	{

		exitCanvas.gameObject.SetActive(false);
	}
}
