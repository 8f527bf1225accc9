/*
 * On the first run this screen stores one unlocked level. It enables buttons for unlocked levels
 * and saves the chosen level number (11 for free mode) before loading gameplay.
 */
using UnityEngine;

public class LevelSelectionController : MonoBehaviour {
	
	public GameObject gameLevels;
	public int totalGameLevels;
	int unLockedLevels;
	
	// Use this for initialization
	void Start () {


		StartCoroutine(AdNetworkID_Android.ShowUnityAds());
		

		unLockedLevels		= 		PlayerPrefs.GetInt("unlockedLevels");

		if(unLockedLevels == 0)
		{
			PlayerPrefs.SetInt("unlockedLevels", 1);
		}
		
		
		// Child i is enabled for i from 1 to unlocked-1, so 4 unlocked levels turn on children 1
		// to 3.
		for(int i = 1;i < unLockedLevels;i++)
			gameLevels.transform.GetChild(i).gameObject.SetActive(true);
	}
	
	void Update () {
	}

	public void OnLevelClick(int levelNo)
	{
		PlayerPrefs.SetInt("levelNumber",levelNo);
		Application.LoadLevel("GamePlayScene");
	}
	
	public void OnBackClick()
	{	
		Application.LoadLevel("MainMenuScene");
	}

	public void OnFreeModeClick()
	{
		PlayerPrefs.SetInt("levelNumber",11);
		Application.LoadLevel("GamePlayScene");
		
	}
	
}
