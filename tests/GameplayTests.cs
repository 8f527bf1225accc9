using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
	static string Text(string name) { return Named(name).GetComponent<Text>().text; }

	/// <summary>Stands the player on each parking spot in turn until the level's last stage is done.</summary>
	static void ParkAll()
	{
		// Each spot gets 3.1 seconds, enough to finish its stage before the player moves to the
		// next one.
		foreach (float z in new[] { 15f, 30f, 45f, 60f })
		{
			MoveTo("Player", 0, z);
			Scenes.Wait(3.1f);
		}
	}

	[Fact]
	public void TheStoredLevelIsActiveWithItsTime()
	{
		Play(3);
		Assert.True(Named("Level3").activeSelf);
		Assert.False(Named("Level1").activeSelf);
		Scenes.Wait(1);
		// Level 3's clock reads 69 after one second. The timeout test below expects the failure
		// between 69.5 and 70.5 seconds.
		Assert.Equal("69", Text("TimeText"));
	}

	[Fact]
	public void ObjectiveIsTypedOutAndOkBringsBackTheHudAndStick()
	{
		Play(1);
		Assert.False(Shown("HUDCanvas") || Shown("JoystickCamera"));
		Scenes.Wait(1);
		// Ten characters appear in the first second, and the full 57-character sentence is there
		// by six seconds.
		Assert.Equal("Pick the t", Text("ObjectiveText"));
		Scenes.Wait(5);
		Assert.Equal("Pick the travellers and drop them on their desired places", Text("ObjectiveText"));
		Scenes.Tap("Ok");
		Assert.False(Shown("ObjectiveCanvas"));
		Assert.True(Shown("HUDCanvas") && Shown("JoyStick"));
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevel()
	{
		Play(3);
		Scenes.Wait(69.5f);
		Assert.False(Shown("FailedCanvas"));
		Scenes.Wait(1);
		Assert.True(Shown("FailedCanvas"));
		Assert.False(Shown("HUDCanvas"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ParkingBothStagesCompletesAndUnlocksOnlyFromTheHighestLevel()
	{
		PlayerPrefs.SetInt("unlockedLevels", 1);
		Play(1);
		Scenes.Tap("Ok");
		MoveTo("Player", 0, 15);
		Scenes.Wait(1);
		Assert.True(Logged("front parked") > 0 && Logged("back parked") > 0);
		// After the spot at z = 15 is parked, the passenger walks out past x = 2. Within 2.1 more
		// seconds both the passenger and the spot are hidden.
		Assert.True(Shown("Passenger1") && Named("Passenger1").transform.position.x > 2);
		Scenes.Wait(2.1f);
		Assert.False(Shown("Passenger1") || Shown("Spot1"));
		ParkAll();
		Assert.True(Shown("CompletedCanvas"));
		// Finishing level 1 while unlockedLevels is 1 raises it to 2. Replaying level 1 afterwards
		// leaves it at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedLevels"));

		Scenes.Tap("Replay");
		Scenes.Wait(Scenes.Frame);
		ParkAll();
		Assert.True(Shown("CompletedCanvas"));
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedLevels"));
	}

	[Fact]
	public void PauseAndHelpStopTimeUntilResume()
	{
		Play(1);
		Scenes.Tap("Ok");
		Scenes.Wait(1);
		Scenes.Tap("Pause");
		Assert.True(Shown("PauseCanvas"));
		Assert.False(Shown("HUDCanvas") || Shown("JoystickCamera"));
		// The clock stays at 89 through two seconds of pause, and one second after Resume it reads
		// 88.
		Scenes.Wait(2);
		Assert.Equal("89", Text("TimeText"));
		Scenes.Tap("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("HUDCanvas") && Shown("JoystickCamera"));
		Scenes.Tap("Help");
		Assert.True(Shown("HelpCanvas"));
		Assert.Equal(0, Time.timeScale);
		Scenes.Tap("Resume");
		Assert.False(Shown("HelpCanvas"));
		Scenes.Wait(1);
		Assert.Equal("88", Text("TimeText"));
	}

	[Fact]
	public void NextStartsTheFollowingLevelAndHomeGoesToTheMenu()
	{
		PlayerPrefs.SetInt("unlockedLevels", 1);
		Play(1);
		ParkAll();
		Scenes.Tap("Next");
		// Application.LoadLevel only acts at the end of a frame, so two frames give the next level
		// time to load and run.
		Scenes.Wait(2 * Scenes.Frame);
		Assert.Equal(2, PlayerPrefs.GetInt("levelNumber"));
		Assert.True(Named("Level2").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Scenes.Tap("Ok");
		Scenes.Tap("Pause");
		Scenes.Tap("Home");
		Scenes.Wait(Scenes.Frame);
		Assert.Equal("MainMenuScene", Engine.loadedScene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FreeModeHidesTimerAndScore()
	{
		// Level 11 is free mode: the HUD is up with no objective, the timer and score labels are
		// hidden, and the ad line is logged exactly once.
		Play(11);
		Assert.True(Shown("HUDCanvas"));
		Assert.False(Shown("ObjectiveCanvas"));
		foreach (string label in new[] { "TimeText", "TimeName", "ScoreText", "ScoreName" })
			Assert.False(Shown(label));
		Assert.Equal(1, Logged("AdNetworkID_Android: Unity Ads video"));
	}

	[Fact]
	public void TheStickPicksSpeedTiersAndTheButtonsChargeAndRodeo()
	{
		Play(1);
		Scenes.Tap("Ok");
		// A half push forward plays Tarsus and covers about 2.5 units in a second. A full push
		// plays Trot and covers about 7 more.
		Scenes.Stick(0, 0.5f);
		Scenes.Wait(1);
		Assert.Equal("Tarsus", Clip("Bull"));
		Assert.InRange(Named("Player").transform.position.z, 2.4f, 2.6f);
		Scenes.Stick(0, 1);
		Scenes.Wait(1);
		Assert.Equal("Trot", Clip("Bull"));
		Assert.InRange(Named("Player").transform.position.z, 9.4f, 9.8f);
		Scenes.Stick(0, -0.5f);
		Scenes.Wait(Scenes.Frame);
		Assert.Equal("WalkBack", Clip("Bull"));

		Scenes.Stick(0.5f, 0);
		Scenes.Wait(1);
		// A sideways push of 0.5 turns the player to a yaw of 29–32 degrees in one second.
		Assert.InRange(Named("Player").transform.eulerAngles.y, 29, 32);
		Scenes.Tap("Charge");
		Scenes.Wait(Scenes.Frame);
		Assert.Equal("BullCharging", Clip("Bull"));
		Scenes.Tap("Rodeo");
		Scenes.Wait(Scenes.Frame);
		Assert.Equal("BullRodeo", Clip("Bull"));
		// The rodeo lasts one second before the bull goes idle. Releasing the stick gives Idle03
		// with no frame waited.
		Scenes.Wait(1);
		Assert.Equal("BullIdle", Clip("Bull"));
		Scenes.Stick(0, 0);
		Assert.Equal("Idle03", Clip("Bull"));
	}

	[Fact]
	public void AJumpPlaysUntilItsClipHasHadItsTime()
	{
		Play(1);
		Scenes.Tap("Ok");
		Scenes.Key("Jump");
		Assert.Equal("Jump", Clip("Bull"));
		Assert.True(Named("Player").transform.position.y > 0);
		Scenes.Wait(0.9f);
		Assert.NotEqual("Idle03", Clip("Bull"));
		Scenes.Wait(0.15f);
		Assert.Equal("Idle03", Clip("Bull"));
	}

	[Fact]
	public void TheViewButtonCyclesFiveViews()
	{
		Play(1);
		Scenes.Tap("Ok");
		SmoothFollowCSharp follow = Named("MainCamera").GetComponent<SmoothFollowCSharp>();
		Transform player = Named("Player").transform, jockey = Named("ArabianHorseJockey").transform;
		(Transform, float, float, float)[] views = { (player, 7, 0, 0), (player, 5, 2, 90), (player, 5, 2, -90), (jockey, 0.25f, 4.04f, 0), (jockey, 5, 10, 0) };
		foreach ((Transform, float, float, float) view in views)
		{
			Scenes.Tap("View");
			Scenes.Wait(Scenes.Frame);
			Assert.Equal(view, (follow.target, follow.height, follow.distance, follow.value));
			Vector3 away = follow.transform.position - follow.target.position;
			// The camera's flat distance from its target matches the view's distance to three
			// decimals.
			Assert.Equal(view.Item3, new Vector3(away.x, 0, away.z).magnitude, 3);
		}
		// A sixth tap returns to the first view at once.
		Scenes.Tap("View");
		Assert.Equal(player, follow.target);
	}

	[Fact]
	public void MinimapMarkersHaveTheirColoursAndFollow()
	{
		Play(1);
		Assert.Equal(Color.green, Named("PlayerMarker").GetComponent<Renderer>().material.color);
		Assert.Equal(Color.red, Named("TheifMarker").GetComponent<Renderer>().material.color);
		Assert.Equal(Color.blue, Named("CivilianMarker").GetComponent<Renderer>().material.color);
		Scenes.Wait(2);
		Vector3 civilian = Named("Civilian").transform.position, marker = Named("CivilianMarker").transform.position;
		Assert.True(civilian.z > 1);
		// The civilian's marker follows its x and z at a height of 50.
		Assert.Equal(new Vector3(civilian.x, 50, civilian.z), marker);
	}
}
