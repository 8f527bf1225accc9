// The engine's part for the example and the tests: builds the game's three scenes in code (no scene
// file; blank objects for the art) and plays a player's taps, keys and stick on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;

/// <summary>
/// Everything here is static and tied to whichever scene the engine last loaded. Register must run
/// before Engine.Load, because the scene builders reach the engine only through it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Wait turns seconds into a rounded count of these steps: Wait(0.5) runs 30 frames, Wait(0.01)
	/// rounds 0.6 up to one frame, and Wait(0.005) rounds 0.3 down to none.
	/// </summary>
	public const float Frame = 1f / 60;
	/// <summary>The loaded scene's buttons, each with the handler it calls.</summary>
	static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();

	/// <summary>A clean engine with the game's scenes under their names and build indexes.</summary>
	public static void Register()
	{
		// Reset also drops any scenes already registered, so calling Register twice still leaves
		// three scenes, with build indexes 0 MainMenuScene, 1 LevelSelectionScene and 2
		// GamePlayScene.
		Engine.Reset();
		// Each builder is wrapped so the button table is emptied first. The engine drops the old
		// scene's objects on load, but without the clear their buttons would still be tappable.
		// The array order is the build index.
		foreach ((string name, Action build) in new (string, Action)[] { ("MainMenuScene", MainMenu), ("LevelSelectionScene", LevelSelection), ("GamePlayScene", GamePlay) })
			Engine.Register(name, () => { buttons.Clear(); build(); });
	}

	/// <summary>Presses the first button of that name that is active in the hierarchy.</summary>
	public static bool Tap(string name)
	{
		// Hidden buttons are skipped, and that is what tells same-named ones apart. PauseCanvas
		// and HelpCanvas each have a Resume, and Replay and Home sit on three canvases, so a tap
		// reaches only those whose canvas is showing.
		foreach (KeyValuePair<GameObject, Action> button in buttons)
			if (button.Key.name == name && button.Key.activeInHierarchy)
			{
				// The handler runs at once, between frames, not inside an Engine.Step.
				button.Value();
				return true;
			}
		// False when no button has that name or every one of them is hidden.
		return false;
	}

	/// <summary>Holds a key or button for one frame.</summary>
	public static void Key(string name)
	{
		// Input.before is copied from held at the end of each Step. For this one frame the name is
		// held but absent from before; on the next frame it is in before but no longer held.
		Input.held.Add(name);
		Wait(Frame);
		Input.held.Remove(name);
	}

	/// <summary>
	/// Drags the stick with the mouse to (dx, dy) times its radius from where it rests, and holds it
	/// there; (0, 0) lets go. The stick rests on its camera's axis, at screen pixel (0, 0).
	/// </summary>
	public static void Stick(float dx, float dy)
	{
		// Outside GamePlayScene there is no JoyStick, and a radius of 3 is assumed.
		JoyStick stick = Engine.Objects.Select(g => g.GetComponent<JoyStick>()).FirstOrDefault(s => s != null);
		// Offsets are multiples of the radius at 100 pixels per unit. With radius 3, Stick(0.5,
		// -1) puts the mouse at (150, -300).
		float pixels = (stick == null ? 3 : stick.radius) * 100;
		// Only an exact (0, 0) releases; an offset such as (0.01, 0) keeps holding.
		if (dx == 0 && dy == 0)
		{
			Input.held.Remove("Mouse0");
			Wait(Frame);
			return;
		}
		// A fresh drag presses at the rest point (0, 0) in a frame of its own before the mouse
		// moves. A drag already held skips this and only moves.
		if (!Input.held.Contains("Mouse0"))
		{
			Input.mousePosition = Vector3.zero;
			Input.held.Add("Mouse0");
			Wait(Frame);
		}
		// The mouse stays here, with Mouse0 held, across later commands until Stick(0, 0).
		Input.mousePosition = new Vector3(dx * pixels, dy * pixels, 0);
		Wait(Frame);
	}

	/// <summary>Runs frames of 1/60 s for that long, or until the game quits.</summary>
	public static void Wait(float seconds)
	{
		// Engine.quit is checked before each frame, so a quit during one frame ends the wait. Zero
		// or negative seconds run nothing.
		for (int i = 0; i < Math.Round(seconds / Frame) && !Engine.quit; i++)
			Engine.Step(Frame);
	}

	/// <summary>The loaded scene, and each active canvas with its visible buttons and texts.</summary>
	public static string Show()
	{
		// Before any scene is loaded, loadedScene is null and the first line is empty.
		StringBuilder screen = new StringBuilder(Engine.loadedScene + "\n");
		// Canvases are listed in the order they were made, one line each. A hidden canvas is left
		// out together with everything under it.
		foreach (GameObject g in Engine.Objects)
			if (g.GetComponent<Canvas>() != null && g.activeInHierarchy)
			{
				screen.Append("  " + g.name + ":");
				// Describe walks the canvas's children depth first, in child order.
				Describe(g.transform, screen);
				screen.Append('\n');
			}
		return screen.ToString();
	}

	static void Describe(Transform parent, StringBuilder screen)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			GameObject g = parent.GetChild(i).gameObject;
			// activeSelf is enough, since the recursion only reaches objects whose ancestors are
			// active. An inactive child hides its whole subtree, as with the LevelPanel and the
			// locked level buttons.
			if (!g.activeSelf)
				continue;
			// A button shows as [Name]. An object that is both a button and a label would show
			// both forms.
			if (buttons.ContainsKey(g))
				screen.Append(" [" + g.name + "]");
			// Labels show as Name "text", e.g. ScoreName "Score" on the HUD.
			if (g.GetComponent<Text>() != null)
				screen.Append(" " + g.name + " \"" + g.GetComponent<Text>().text + "\"");
			Describe(g.transform, screen);
		}
	}

	/// <summary>The object's position, heading and the clip playing on it or below it.</summary>
	public static string Where(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null)
			return name + " is not there";
		// The heading is the y Euler angle, 0 to 360 with no decimals, so a y rotation of -90
		// reads 270.
		return name + " at " + g.transform.position + " heading " + g.transform.eulerAngles.y.ToString("F0") + " playing " + (Clip(g.transform) ?? "nothing");
	}

	static string Clip(Transform t)
	{
		// The search is depth first: the object's own clip wins, then each child's subtree in
		// turn. The first non-null clip ends the loop.
		Animation animation = t.GetComponent<Animation>();
		// An Animation that is playing nothing counts as none, so the search goes on into the
		// children.
		string clip = animation == null ? null : animation.playing;
		for (int i = 0; i < t.childCount && clip == null; i++)
			clip = Clip(t.GetChild(i));
		return clip;
	}

	static void MainMenu()
	{
		// ExitCanvas starts hidden, so Yes and No can't be tapped until it is activated.
		GameObject menu = Canvas("MenuCanvas", true), exit = Canvas("ExitCanvas", false);
		// Engine.Awaken returns at once while a builder runs, so no Awake runs until every field
		// set below is in place. Start waits for the first Step.
		MainMenuController controller = Make("MainMenuController").AddComponent<MainMenuController>();
		controller.exitCanvas = exit.GetComponent<Canvas>();
		GameObject bull = Make("Bull");
		bull.AddComponent<Animation>().clip = "BullPreCharge";
		bull.AddComponent<animationhandling>();
		SmoothFollowCSharpMainMenu follow = MainCamera("MenuCamera").AddComponent<SmoothFollowCSharpMainMenu>();
		follow.target = bull.transform;
		// BullHead sits one unit up and one ahead of the bull, in the bull's local space.
		follow.NewTarget = Make("BullHead", bull, 0, 1, 1).transform;
		// Only Play, MoreGames and RateUs, in that order, get RectTransforms for CanvasPosition.
		// Exit and Settings can be tapped but are not in the array.
		menu.AddComponent<CanvasPosition>().CanvasObject = new[] { Button(menu, "Play", controller.OnPlay),
			Button(menu, "MoreGames", controller.OnMoreGames), Button(menu, "RateUs", controller.OnRateUs) }
			.Select(b => b.AddComponent<RectTransform>()).ToArray();
		Button(menu, "Exit", controller.OnExit);
		Button(menu, "Settings", controller.OnSettings);
		Button(menu, "View", follow.campositionfunction);
		Button(exit, "Yes", controller.OnYes);
		Button(exit, "No", controller.OnNo);
		// Title is a root object three units up, under no canvas, so Show never lists it.
		GameObject title = Make("Title", null, 0, 3, 0);
		title.AddComponent<SpriteRenderer>();
		title.AddComponent<ColorHandling>();
	}

	static void LevelSelection()
	{
		LevelSelectionController controller = Make("LevelSelectionController").AddComponent<LevelSelectionController>();
		GameObject modeCanvas = Canvas("ModeCanvas", true), levelCanvas = Canvas("LevelCanvas", false);
		GameModeController mode = Make("ModePanel", modeCanvas).AddComponent<GameModeController>();
		CanvasPositionLevelSelection level = Make("LevelPanel", levelCanvas).AddComponent<CanvasPositionLevelSelection>();
		// Both LevelCanvas and this panel start inactive, so showing the canvas alone doesn't make
		// the panel's buttons tappable.
		level.gameObject.SetActive(false);
		// The two panels mirror each other: each one's mycanvas is the other's othercanvas, and
		// each holds the other as Script.
		mode.mycanvas = level.othercanvas = modeCanvas.GetComponent<Canvas>();
		mode.othercanvas = level.mycanvas = levelCanvas.GetComponent<Canvas>();
		mode.Script = level;
		level.Script = mode;
		mode.Left = Button(mode.gameObject, "Career", mode.ReverseSelection).AddComponent<RectTransform>();
		mode.Right = Button(mode.gameObject, "FreeMode", controller.OnFreeModeClick).AddComponent<RectTransform>();
		mode.Down = Button(mode.gameObject, "Back", controller.OnBackClick).AddComponent<RectTransform>();
		controller.gameLevels = Make("Levels", level.gameObject);
		// This must match the ten buttons made below.
		controller.totalGameLevels = 10;
		for (int n = 1; n <= 10; n++)
		{
			// The copy gives each lambda its own value. The for loop shares n across iterations,
			// so capturing n itself would hand every button 11.
			int number = n;
			// Only Level1 starts visible; Tap and Show skip the other nine until they are
			// activated.
			Button(controller.gameLevels, "Level" + n, () => controller.OnLevelClick(number)).SetActive(n == 1);
		}
		level.Left = new[] { controller.gameLevels.AddComponent<RectTransform>() };
		// This second Back is under the hidden LevelPanel, so while only ModeCanvas shows, tapping
		// Back reaches the mode panel's Back.
		level.Right = new[] { Button(level.gameObject, "Back", level.ReverseSelection).AddComponent<RectTransform>() };
		level.Down = level.gameObject.AddComponent<RectTransform>();
		// The camera follows a bare Bull at the origin that has no scripts.
		MainCamera("LevelSelectionCamera").AddComponent<SmoothFollowCSharpMainMenu>().target = Make("Bull").transform;
	}

	static void GamePlay()
	{
		// The stick comes first, so that its Start has run before the controller hides it.
		GameObject stickCamera = Make("JoystickCamera", null, 0, 1000, 0);
		stickCamera.AddComponent<Camera>();
		// The stick's camera sits 1000 up, so the stick's radius-1 collider at (0, 1000, 5) never
		// comes near a ground collider in the engine's overlap test.
		GameObject stick = Make("JoyStick", stickCamera, 0, 0, 5);
		stick.AddComponent<JoyStick>().cameraObject = stickCamera;
		Sphere<Collider>(stick, 1);

		GameObject player = Make("Player");
		// Face, Back and the jockey are siblings, so the engine would pair them if they
		// overlapped. Their spacing keeps them apart: Face to Back is 3 against radii summing to
		// 1, and Face to jockey is about 1.8 against 1.1.
		Bear1 bear = player.AddComponent<Bear1>();
		bear.moveJoystickObject = stick;
		bear.BearObject = Make("Bull", player);
		bear.BearObject.AddComponent<Animation>();
		bear.Face = Sphere<CapsuleCollider>(Make("Face", player, 0, 0, 1.5f), 0.5f);
		// A spot's trigger colliders lie at z ±1.5 like Face and Back. With the player centred on
		// a spot at z 15, Face meets FrontCollider at distance 0 < 2.5, while Face to BackCollider
		// is 3, which exceeds 2.5.
		bear.Face.gameObject.tag = "ParkingFront";
		bear.Back = Sphere<CapsuleCollider>(Make("Back", player, 0, 0, -1.5f), 0.5f);
		bear.Back.gameObject.tag = "ParkingBack";
		GameObject jockey = Make("ArabianHorseJockey", player, 0, 1, 0);
		Sphere<Collider>(jockey, 0.6f);
		SmoothFollowCSharp follow = MainCamera("MainCamera").AddComponent<SmoothFollowCSharp>();
		follow.target = player.transform;
		follow.NewTarget = jockey.transform;

		// Only HUDCanvas starts visible; the buttons on the other five canvases can't be tapped
		// until those canvases are shown.
		GameObject hud = Canvas("HUDCanvas", true), objective = Canvas("ObjectiveCanvas", false), pause = Canvas("PauseCanvas", false),
			help = Canvas("HelpCanvas", false), completed = Canvas("CompletedCanvas", false), failed = Canvas("FailedCanvas", false);
		GameObject controller = Make("GameplayController");
		GameplayController game = controller.AddComponent<GameplayController>();
		GameplayUIController ui = controller.AddComponent<GameplayUIController>();
		game.HUDCanvas = ui.HUDCanvas = hud.GetComponent<Canvas>();
		game.ObjectiveCanvas = objective.GetComponent<Canvas>();
		ui.pauseCanvas = pause.GetComponent<Canvas>();
		ui.HelpCanvas = help.GetComponent<Canvas>();
		game.completedCanvas = completed.GetComponent<Canvas>();
		game.failedCanvas = failed.GetComponent<Canvas>();
		// Both controllers get the stick's Camera, not the JoyStick object.
		game.Joystick = ui.JoyStick = stickCamera.GetComponent<Camera>();
		game.TimeName = Label(hud, "TimeName", "Time");
		game.TimeText = Label(hud, "TimeText", "");
		game.ScoreName = Label(hud, "ScoreName", "Score");
		game.ScoreText = Label(hud, "ScoreText", "");
		Button(hud, "Pause", ui.OnPause);
		Button(hud, "Help", ui.OnHelp);
		Button(hud, "Charge", bear.CrazyButtonPressed);
		Button(hud, "Rodeo", bear.CrazyBackButtonPressed);
		// Jump is called with null as its argument.
		Button(hud, "Jump", () => bear.JumbButton_OnClick(null));
		Button(hud, "View", follow.campositionfunction);
		game.ObjectiveText = Label(objective, "ObjectiveText", "");
		Button(objective, "Ok", game.OnObjectiveClosed);
		Button(pause, "Resume", ui.OnResume);
		Button(pause, "Replay", ui.OnReplay);
		Button(pause, "Home", ui.OnHome);
		Button(pause, "MoreGames", ui.OnMoreGames);
		Button(help, "Resume", ui.OnResume);
		game.ScoreTextComplete = Label(completed, "ScoreTextComplete", "");
		Button(completed, "Next", ui.OnNext);
		Button(completed, "Replay", ui.OnReplay);
		Button(completed, "Home", ui.OnHome);
		game.ScoreTextFail = Label(failed, "ScoreTextFail", "");
		Button(failed, "Replay", ui.OnReplay);
		Button(failed, "Home", ui.OnHome);

		Marker(player).AddComponent<BullMapPosition>();
		// All ten levels are rebuilt on every load of GamePlayScene, each inactive; Levels[0] is
		// Level1.
		game.Levels = Enumerable.Range(1, 10).Select(n => Level(n, player)).ToArray();
	}

	/// <summary>
	/// A level on the ground around the start: two stages of two parking spots straight ahead, a
	/// thief, a walking civilian, a bystander and a car on its loop, each off the way to the spots.
	/// </summary>
	static GameObject Level(int number, GameObject player)
	{
		GameObject root = Make("Level" + number);
		root.AddComponent<ChildActivation>();
		GameObject stages = Make("Stages", root);
		stages.AddComponent<NextLevelActivation>();
		GameObject stage = null;
		// Stage s puts its spots at z 30s−15 and 30s: 15 and 30 for Stage1, 45 and 60 for Stage2.
		for (int s = 1; s <= 2; s++)
		{
			stage = Make("Stage" + s, stages);
			stage.SetActive(false);
			GameObject spots = Make("Spots", stage);
			spots.AddComponent<ParkingActivation>();
			Spot(spots, "Spot1", 30 * s - 15);
			Spot(spots, "Spot2", 30 * s);
		}
		// After the loop, stage is Stage2, so LastObject is the final stage.
		root.AddComponent<SelfDeactivation>().LastObject = stage;

		// The Theif walks (6, 22), (30, 22), (30, 60) at speed 4; every x is at least 6, away from
		// the spots on x = 0.
		GameObject theif = Walker("Theif", root, root, 4, 6, 22, 30, 22, 30, 60);
		Body<TheifHandling>(theif, "Hips").Player = player;
		// Only the civilian has moveOnStart set here.
		GameObject civilian = Walker("Civilian", root, root, 1.5f, 20, 0, 20, 40);
		civilian.GetComponent<hoMove>().moveOnStart = true;
		civilian.AddComponent<StartPosition>();
		Body<AttackHandling>(civilian, "Collider");
		GameObject bystander = Make("Bystander", root, -10, 0, 5);
		bystander.AddComponent<Animation>();
		Body<CivilianHandling>(bystander, "Collider");

		GameObject car = Make("Car", root);
		WP wp = car.AddComponent<WP>();
		// The waypoints land at (-30, 0, 0), (-50, 0, 0) and (-40, 0, 30), all well left of the
		// spots.
		wp.Path = Path("CarPath", root, -30, 0, -50, 0, -40, 30).gameObject;
		wp.Car = car;
		wp.Script = car.AddComponent<CarAIControl>();
		wp.ControlScript = car.AddComponent<CarController>();
		car.AddComponent<StartPositionForVehicles>();
		car.AddComponent<AttackHandlingForVehicles>();
		Sphere<Collider>(car, 1.5f);
		Make("FrontWheel", car, 0, 0.4f, 1).AddComponent<WheelRotation>();
		Make("RearWheel", car, 0, 0.4f, -1).AddComponent<WheelRotation>();

		// Levels run 1 to 10, so a stored levelNumber outside that range marks no level.
		if (number == PlayerPrefs.GetInt("levelNumber"))
		{
			Marker(theif);
			Marker(civilian);
		}
		// While the root is inactive, Engine.Awaken skips everything under it, so those
		// components' Awake waits until the level is activated.
		root.SetActive(false);
		return root;
	}

	/// <summary>A parking spot at z on the player's way, its passengers walking off to the right once parked.</summary>
	static void Spot(GameObject spots, string name, float z)
	{
		GameObject spot = Make(name, spots, 0, 0, z);
		spot.SetActive(false);
		Parking parking = spot.AddComponent<Parking>();
		// Trigger spheres of radius 2 make the engine send OnTriggerEnter and OnTriggerExit to
		// these objects rather than OnCollisionEnter.
		Sphere<Collider>(Make("FrontCollider", spot, 0, 0, 1.5f), 2, true).gameObject.AddComponent<TrueParking>();
		Sphere<Collider>(Make("BackCollider", spot, 0, 0, -1.5f), 2, true).gameObject.AddComponent<TrueParking>();
		parking.Civilians = Make("Passengers", spot);
		for (int i = 1; i <= 2; i++)
		{
			// The path is made under the spot, so waypoints (2, i) and (10, i) are relative to it:
			// Passenger1 walks at z offset 1, Passenger2 at 2.
			GameObject passenger = Walker("Passenger" + i, parking.Civilians, spot, 1.5f, 2, i, 10, i);
			passenger.AddComponent<StartPosition>();
			passenger.SetActive(false);
		}
	}

	/// <summary>An object with its Animation that hoMove walks along (x, z) waypoints made under pathParent.</summary>
	static GameObject Walker(string name, GameObject parent, GameObject pathParent, float speed, params float[] path)
	{
		GameObject walker = Make(name, parent);
		walker.AddComponent<Animation>();
		hoMove move = walker.AddComponent<hoMove>();
		// Waypoints go under pathParent: the level root for Theif and Civilian, the spot for
		// passengers.
		move.pathContainer = Path(name + "Path", pathParent, path);
		move.speed = speed;
		return walker;
	}

	/// <summary>A collider two levels below the object, with the script that handles its hits.</summary>
	static T Body<T>(GameObject owner, string name) where T : MonoBehaviour, new()
	{
		// The handler script sits on the collider's own object, which is where the engine sends
		// hits.
		return Sphere<Collider>(Make(name, Make("Body", owner), 0, 1, 0), 0.5f).gameObject.AddComponent<T>();
	}

	static Transform Path(string name, GameObject parent, params float[] path)
	{
		GameObject container = Make(name, parent);
		// Values are (x, z) pairs at y 0, with names counting pairs: Waypoint0, Waypoint1 and so
		// on. An odd count makes path[i + 1] run past the end and throw.
		for (int i = 0; i < path.Length; i += 2)
			Make("Waypoint" + (i / 2), container, path[i], 0, path[i + 1]);
		return container.transform;
	}

	/// <summary>A minimap marker high above the ground.</summary>
	static GameObject Marker(GameObject target)
	{
		// The marker is a root object, not under its target; a target named Theif gives
		// TheifMarker.
		GameObject marker = Make(target.name + "Marker", null, 0, 50, 0);
		marker.AddComponent<Renderer>();
		marker.AddComponent<MapPositions>().TargetOriginal = target;
		return marker;
	}

	static GameObject MainCamera(string name)
	{
		GameObject camera = Make(name, null, 0, 5, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject Canvas(string name, bool active)
	{
		GameObject canvas = Make(name);
		canvas.AddComponent<Canvas>();
		canvas.SetActive(active);
		return canvas;
	}

	static GameObject Button(GameObject parent, string name, Action click)
	{
		GameObject button = Make(name, parent);
		// A button is only a named object; it can be tapped only through this table.
		buttons[button] = click;
		return button;
	}

	static Text Label(GameObject parent, string name, string text)
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static T Sphere<T>(GameObject g, float radius, bool trigger = false) where T : Collider, new()
	{
		T collider = g.AddComponent<T>();
		// The engine treats every collider as a sphere, comparing centre distance with the sum of
		// radii, so a CapsuleCollider here behaves the same way.
		collider.radius = radius;
		collider.isTrigger = trigger;
		return collider;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		// The parent is set before localPosition, so x, y, z are relative to the parent, and world
		// coordinates when there is none.
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}
}
