/*
 * Runs one gameplay session. Start reads the chosen level from the "levelNumber" preference, turns
 * on the matching entry of Levels with its own countdown, and shows the objective panel. A
 * one-second Timer counts down while Update polls every frame: the level is won once its root is
 * switched off, and lost when time runs out or a civilian or car is hit. Either outcome hides the
 * HUD and joystick camera, shows a result canvas and freezes the game with Time.timeScale 0. Level
 * 11 is a free mode with no timer, score, win or loss.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameplayController : MonoBehaviour {


	public Canvas completedCanvas,failedCanvas, HUDCanvas,ObjectiveCanvas;
	public Text TimeText,TimeName,ScoreText,ScoreName,ScoreTextFail,ScoreTextComplete,ObjectiveText;
	public GameObject[] Levels;
	int levelno;
	string ObjectiveString;
	int time	= 150;
	int TheifKilled, CarKilled, CivilianKilled, TotalKilled,CurrentLevel, CLCIvilian,CLVehicles;
	/// <summary>
	/// Its parity selects the interstitial LeveComplete shows; it starts at 2 (even), so the first
	/// completion picks Chartboost.
	/// </summary>
	int showAds	= 2;
	public Camera Joystick;
	/// <summary>
	/// These flags make LeveComplete and LevelFailed act only once, since Update keeps calling them
	/// every frame after their condition holds.
	/// </summary>
	bool isLevelCompleted;
	bool isLevelFailed;

	void Start () {

		isLevelCompleted = false;
		isLevelFailed = false;

		ScoreText.text				=			0.ToString();
		ScoreTextFail.text			=			0.ToString();
		ScoreTextComplete.text		=			0.ToString(); 

		levelno 					= 		PlayerPrefs.GetInt("levelNumber");    //Not to be used

		// Time.timeScale persists across scene loads and the result screens set it to 0, so it is
		// restored here.
		Time.timeScale 				=  		1;
		InvokeRepeating ("Timer", 1, 1);
		ObjectiveString				=		"Pick the travellers and drop them on their desired places";
		CurrentLevel 				= 		PlayerPrefs.GetInt("levelNumber");
		

		// Level n activates Levels[n-1] with its own limit, e.g. level 3 gets 70 s; other numbers,
		// 11 included, leave all levels off and time at 150.
		if(CurrentLevel==1)
		{
			time							=		90;
			Levels[0].SetActive(true);
		}
		else if(CurrentLevel==2)
		{
			time							=		100;
			Levels[1].SetActive(true);
		}
		else if(CurrentLevel==3)
		{
			time							=		70;
			Levels[2].SetActive(true);
		}
		else if(CurrentLevel==4)
		{
			time							=		120;
			Levels[3].SetActive(true);
		}
		else if(CurrentLevel==5)
		{
			time							=		140;
			Levels[4].SetActive(true);
		}
		else if(CurrentLevel==6)
		{
			time							=		165;
			Levels[5].SetActive(true);
		}
		else if(CurrentLevel==7)
		{
			time							=		200;
			Levels[6].SetActive(true);
		}
		else if(CurrentLevel==8)
		{
			time							=		225;
			Levels[7].SetActive(true);
		}
		else if(CurrentLevel==9)
		{
			time							=		235;
			Levels[8].SetActive(true);
		}
		else if(CurrentLevel==10)
		{
			time							=		300;
			Levels[9].SetActive(true);
		}

		// Free mode shows a Unity Ads video instead of the interstitial and objective panel, and
		// hides the time and score labels.
		if(CurrentLevel!=11)
		{
			AdNetwork.showAdMobInterstitial();

			StartCoroutine("ObjectiveShow");  
			
		}
		else
		{
			StartCoroutine(AdNetworkID_Android.ShowUnityAds());
			TimeText.gameObject.SetActive(false);
			ScoreText.gameObject.SetActive(false);
			TimeName.gameObject.SetActive(false);
			ScoreName.gameObject.SetActive(false);
		}

	}

	void Update () {

		if(time<=0)			
		{
			LevelFailed(); 
		}
		// A level is won once other scripts have deactivated its root object.
		if(CurrentLevel==1)
		{
			if(!Levels[0].activeSelf)
			{
				LeveComplete();

			}
		}
		if(CurrentLevel==2)
		{
			if(!Levels[1].activeSelf)
			{
				LeveComplete();

			}
		}
		if(CurrentLevel==3)
		{
			if(!Levels[2].activeSelf)
			{
				LeveComplete();
			}
		}
		if(CurrentLevel==4)
		{
			if(!Levels[3].activeSelf)
			{
				LeveComplete();
			}
		}
		if(CurrentLevel==5)
		{
			if(!Levels[4].activeSelf)
			{
				LeveComplete();
			}
		}
		if(CurrentLevel==6)
		{
			if(!Levels[5].activeSelf)
			{
				LeveComplete();
			}
		}
		if(CurrentLevel==7)
		{
			if(!Levels[6].activeSelf)
			{
				LeveComplete();
			}
		}
		if(CurrentLevel==8)
		{
			if(!Levels[7].activeSelf)
			{
				LeveComplete();
			}
		}
		if(CurrentLevel==9)
		{
			if(!Levels[8].activeSelf)
			{
				LeveComplete();
			}
		}
		if(CurrentLevel==10)
		{
			if(!Levels[9].activeSelf)
			{
				LeveComplete();
			}
		}
	}

	void LeveComplete()
	{
		if(CurrentLevel!=11 && !isLevelCompleted)
		{
			isLevelCompleted = true;
			if(showAds%2==0)
			{
				AdNetwork.showChartboost();

			}
			else
			{
				AdNetwork.showAdMobInterstitial();
			}

			showAds ++;

			Joystick.gameObject.SetActive(false);
			HUDCanvas.gameObject.SetActive(false);
			// Unlocks only when the finished level is the newest unlocked one; e.g. finishing
			// level 3 with 3 unlocked stores 4, while replaying level 2 changes nothing.
			if(PlayerPrefs.GetInt("unlockedLevels")==PlayerPrefs.GetInt("levelNumber"))
			{
				PlayerPrefs.SetInt("unlockedLevels", PlayerPrefs.GetInt("unlockedLevels")+1);  
			}
			completedCanvas.gameObject.SetActive(true);
			Time.timeScale	=	0;
		}			
	}
	void LevelFailed()
	{
		if(CurrentLevel!=11 && !isLevelFailed)
		{
			isLevelFailed = true;
			AdNetwork.showChartboost(); 

			Joystick.gameObject.SetActive(false);
			HUDCanvas.gameObject.SetActive(false);
			failedCanvas.gameObject.SetActive(true);
			Time.timeScale	=	0;  
		}
	}   
	void Timer()
	{
		// The count stops once it reaches -1, and Update treats that value as a failure.
		if(time >= 0)
		{
			time--;
			TimeText.text = time.ToString();
		}
	}

	public void CivilianKilledAddition()
	{
		if(CurrentLevel!=11)
		{
			LevelFailed();  
		}

	}
	public void CarKilledAddition()
	{
		if(CurrentLevel!=11)
		{
			LevelFailed();  
		}

	}
	public void ThiefKilledAddition()
	{
		TheifKilled++;
		Debug.Log("levelno = " + PlayerPrefs.GetInt("levelNumber").ToString());
		Debug.Log("killed = " + (CarKilled).ToString());
		// Each thief is worth 5 points, so a third thief shows 15.
		ScoreText.text			=	(TheifKilled*5).ToString();
		ScoreTextFail.text		=	"Score : "+(TheifKilled*5).ToString();
		ScoreTextComplete.text	=	"Score : "+(TheifKilled*5).ToString();
	}

	/// <summary>
	/// Types the objective one character every 0.1 s of scaled time, so a 60-character text takes 6
	/// s; the countdown keeps running meanwhile.
	/// </summary>
	IEnumerator ObjectiveShow()
	{
		Joystick.gameObject.SetActive(false);
		HUDCanvas.gameObject.SetActive(false);
		ObjectiveCanvas.gameObject.SetActive(true);

		ObjectiveText.text	=	null;

		for(int i=0;i<ObjectiveString.Length;i++)
		{
			yield return new WaitForSeconds(0.1f);
			ObjectiveText.text	+=	ObjectiveString[i];
		}
		
	}
	public void OnObjectiveClosed()
	{
		
		ObjectiveCanvas.gameObject.SetActive(false);
		Joystick.gameObject.SetActive(true);
		HUDCanvas.gameObject.SetActive(true);
	}



}
