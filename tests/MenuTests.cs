/*
 * Drives the menu and level-selection scenes by loading them, tapping named buttons and waiting
 * simulated time, then checks the active scene, object positions and visibility, stored
 * PlayerPrefs values and log counts.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every menu test starts from a freshly loaded
	/// menu after one frame.
	/// </summary>
	public MainMenuTests() { Engine.Load("MainMenuScene"); Scenes.Wait(Scenes.Frame); }

	[Fact]
	public void PlayOpensTheLevelSelection()
	{
		Assert.True(Scenes.Tap("Play"));
		Scenes.Wait(Scenes.Frame);
		Assert.Equal("LevelSelectionScene", Engine.loadedScene);
	}

	[Fact]
	public void ExitAndEscapeAskOnceThenNoHidesAndYesQuits()
	{
		Scenes.Tap("Exit");
		Assert.True(Shown("ExitCanvas"));
		Scenes.Tap("No");
		Assert.False(Shown("ExitCanvas"));
		// Holding Escape for 0.2 seconds must reopen the dialog; the log line is then expected
		// twice, once for each showing.
		Input.held.Add("Escape");
		Scenes.Wait(0.2f);
		Assert.True(Shown("ExitCanvas"));
		Assert.Equal(2, Logged("AdNetwork: Chartboost interstitial"));
		Scenes.Tap("Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses()
	{
		Scenes.Tap("MoreGames");
		Scenes.Tap("RateUs");
		Assert.Equal(1, Logged("OpenURL market://search?q=pub:Example Publisher"));
		Assert.Equal(1, Logged("OpenURL market://details?id=com.example.city.horse.carriage.transport.sim"));
	}

	[Fact]
	public void ButtonsSlideDownOnceTheBullLoopsAndTheTitleIsTinted()
	{
		// Two seconds lets the slide-in finish, so every button sits at its final height of -840.
		Scenes.Wait(2);
		foreach (string button in new[] { "Play", "MoreGames", "RateUs" })
			Assert.Equal(-840, Named(button).GetComponent<RectTransform>().anchoredPosition.y);
		Assert.Equal("BullPreCharge", Clip("Bull"));
		Assert.Equal(new Color(3, 2, 2, 1), Named("Title").GetComponent<SpriteRenderer>().material.color);
	}
}

public class LevelSelectionTests : GameTest
{
	static float LeftX(string name) { return Named(name).GetComponent<RectTransform>().anchoredPosition.x; }

	[Fact]
	public void FirstLaunchUnlocksLevelOneAndLaterOnesShowTheirButtons()
	{
		Engine.Load("LevelSelectionScene");
		Scenes.Wait(Scenes.Frame);
		// With nothing stored, loading the scene is expected to write 1, so only Level1 is active.
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
		Assert.True(Named("Level1").activeSelf);
		Assert.False(Named("Level2").activeSelf);

		// Storing 3 and reloading shows Level1 to Level3 but not Level4.
		PlayerPrefs.SetInt("unlockedLevels", 3);
		Engine.Load("LevelSelectionScene");
		Scenes.Wait(Scenes.Frame);
		Assert.True(Named("Level3").activeSelf);
		Assert.False(Named("Level4").activeSelf);
	}

	[Fact]
	public void CareerSlidesToTheLevelsAndBackReturns()
	{
		Engine.Load("LevelSelectionScene");
		Scenes.Wait(1);
		Assert.Equal(470, LeftX("Career"));
		Scenes.Tap("Career");
		Scenes.Wait(0.5f);
		// Career moves left from 470 to 170 within 0.5 seconds; the mode canvas stays up until
		// sometime before 0.85 seconds.
		Assert.Equal(170, LeftX("Career"));
		Assert.True(Shown("ModeCanvas"));
		Scenes.Wait(0.35f);
		Assert.False(Shown("ModeCanvas"));
		Assert.True(Shown("LevelPanel"));
		Scenes.Wait(1.5f);
		Assert.Equal(890, LeftX("Levels"));

		Scenes.Tap("Back");
		// Back reverses the slide: the level canvas is still up at 1.45 seconds and gone by 1.55.
		Scenes.Wait(1.45f);
		Assert.True(Shown("LevelCanvas"));
		Scenes.Wait(0.1f);
		Assert.False(Shown("LevelCanvas"));
		Assert.True(Shown("ModePanel"));
	}

	[Fact]
	public void LevelButtonAndFreeModeStoreTheLevelAndStartIt()
	{
		Engine.Load("LevelSelectionScene");
		Scenes.Tap("Career");
		Scenes.Wait(1);
		Scenes.Tap("Level1");
		Scenes.Wait(Scenes.Frame);
		// The tuple compares the loaded scene and the stored level in one assertion.
		Assert.Equal(("GamePlayScene", 1), (Engine.loadedScene, PlayerPrefs.GetInt("levelNumber")));

		Engine.Load("LevelSelectionScene");
		Scenes.Tap("FreeMode");
		Scenes.Wait(Scenes.Frame);
		// Free mode stores level 11.
		Assert.Equal(("GamePlayScene", 11), (Engine.loadedScene, PlayerPrefs.GetInt("levelNumber")));
	}
}
