using System.Collections.Generic;
using UnityEngine;
using UnitySampleAssets.Vehicles.Ball;
using UnitySampleAssets.Vehicles.Car;
using Xunit;

public class WalkerTests : GameTest
{
	/// <summary>
	/// Tapping Ok hides the objective canvas, so every test here starts at the point where play can
	/// begin.
	/// </summary>
	public WalkerTests() { Play(1); Scenes.Tap("Ok"); }

	[Fact]
	public void ACivilianHitByTheJockeyStopsThenFailsTheLevelAndGoes()
	{
		// The first second lets the civilian walk, so the hit happens away from its starting
		// point.
		Scenes.Wait(1);
		Vector3 civilian = Named("Civilian").transform.position;
		Assert.True(civilian.z > 1);
		MoveTo("Player", civilian.x, civilian.z);
		// Position is read again after one frame, because the hit itself may have moved the
		// civilian; from then on it must stay still for a whole second.
		Scenes.Wait(Scenes.Frame);
		civilian = Named("Civilian").transform.position;
		Scenes.Wait(1);
		Assert.Equal(civilian, Named("Civilian").transform.position);
		Assert.False(Named("Civilian").GetComponent<Animation>().enabled);
		Assert.False(Shown("FailedCanvas"));
		// The failed canvas shows up somewhere between one and three seconds after the hit.
		Scenes.Wait(2);
		Assert.True(Shown("FailedCanvas"));
		Assert.False(Named("Civilian").activeSelf);
	}

	[Fact]
	public void TheThiefRunsOnceThePlayerIsNearAndACatchScoresFive()
	{
		Vector3 start = new Vector3(6, 0, 22);
		// At (0, 17) the player is about 7.8 units from the thief at (6, 0, 22), and the thief
		// stays put; at (0, 19) the gap is about 6.7 units, and the thief has run within half a
		// second.
		MoveTo("Player", 0, 17);
		Scenes.Wait(1);
		Assert.Equal(start, Named("Theif").transform.position);
		MoveTo("Player", 0, 19);
		Scenes.Wait(0.5f);
		Vector3 theif = Named("Theif").transform.position;
		Assert.True(theif.x > 7);
		MoveTo("Player", theif.x + 1, theif.z);
		// The player stands one unit past the thief on x, and the catch must finish between 0.9
		// and 1.1 seconds later.
		Scenes.Wait(0.9f);
		Assert.True(Named("Theif").activeSelf);
		Scenes.Wait(0.2f);
		Assert.False(Named("Theif").activeSelf);
		Assert.False(Named("TheifMarker").GetComponent<Renderer>().enabled);
		Assert.Equal("5", Named("ScoreText").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void ABystanderHitByTheThiefGoesAndHitByTheJockeyFailsTheLevel()
	{
		MoveTo("Theif", -10, 5);
		Scenes.Wait(2.1f);
		Assert.False(Named("Bystander").activeSelf);
		Assert.False(Shown("FailedCanvas"));

		// Play(1) reloads the scene, so the bystander is back; this time the jockey's hit removes
		// it between 1.9 and 2.1 seconds, and the level fails.
		Play(1);
		MoveTo("Player", -10, 5);
		Scenes.Wait(1.9f);
		Assert.True(Named("Bystander").activeSelf);
		Scenes.Wait(0.2f);
		Assert.False(Named("Bystander").activeSelf);
		Assert.True(Shown("FailedCanvas"));
	}

	[Fact]
	public void ACarFollowsItsCheckpointsAndWrapsToTheFirst()
	{
		GameObject car = Named("Car");
		Transform path = car.GetComponent<WP>().Path.transform;
		Assert.Equal(path.GetChild(0).position, car.transform.position);
		Assert.Equal(270, car.transform.eulerAngles.y, 1);
		// The list starts with child 0 because the car begins on it; a new entry is added only
		// when CarAIControl.target changes. Each change must happen within 4.5 units of the target
		// it replaces.
		List<Transform> targets = new List<Transform> { path.GetChild(0) };
		for (int frame = 0; frame < 600; frame++)
		{
			Scenes.Wait(Scenes.Frame);
			Transform target = car.GetComponent<CarAIControl>().target;
			if (target != targets[targets.Count - 1])
			{
				Assert.True(Vector3.Distance(car.transform.position, targets[targets.Count - 1].position) < 4.5f);
				targets.Add(target);
			}
		}
		// The order 0, 1, 2, 0, 1 shows the car wrapping back to the first checkpoint after the
		// third.
		Assert.Equal(new[] { path.GetChild(0), path.GetChild(1), path.GetChild(2), path.GetChild(0), path.GetChild(1) }, targets.GetRange(0, 5));
	}

	[Fact]
	public void ACarHitByThePlayerStopsThenFailsTheLevelAndGoes()
	{
		// Half a second lets the car leave its start, so the player is put onto it mid-route.
		Scenes.Wait(0.5f);
		Vector3 car = Named("Car").transform.position;
		MoveTo("Player", car.x, car.z);
		Scenes.Wait(0.5f);
		Assert.Equal(car, Named("Car").transform.position);
		Assert.False(Shown("FailedCanvas"));
		// The failure comes between 0.5 and 0.65 seconds after the hit.
		Scenes.Wait(0.15f);
		Assert.True(Shown("FailedCanvas"));
		Assert.False(Named("Car").activeSelf);
	}
}

/// <summary>The parts that the scenes do not hold, on small objects of their own.</summary>
public class ControlTests : GameTest
{
	/// <summary>A camera high above the ground with the stick on its axis, as in the gameplay scene.</summary>
	static JoyStick MakeStick()
	{
		GameObject camera = new GameObject("StickCamera");
		// The camera has no rotation, so the stick's local (0, 0, 5) puts it at world (0, 1000,
		// 5), on the camera's forward axis with the default radius of 0.5.
		camera.transform.position = new Vector3(0, 1000, 0);
		camera.AddComponent<Camera>();
		GameObject stick = new GameObject("JoyStick");
		stick.transform.parent = camera.transform;
		stick.transform.localPosition = new Vector3(0, 0, 5);
		stick.AddComponent<Collider>();
		JoyStick joyStick = stick.AddComponent<JoyStick>();
		joyStick.cameraObject = camera;
		return joyStick;
	}

	[Fact]
	public void BearTurnsAndMovesByTheStickAndRampsTimeBack()
	{
		GameObject bear = new GameObject("Bear");
		Bear script = bear.AddComponent<Bear>();
		script.moveJoystickObject = MakeStick().gameObject;
		script.BearObject = new GameObject("Model");
		script.BearObject.AddComponent<Animation>();
		// The stick is set to (0, 0.3), and one second moves the bear roughly 1.5 along z.
		Scenes.Stick(0, 0.3f);
		Scenes.Wait(1);
		Assert.Equal("BullCrazing", script.BearObject.GetComponent<Animation>().playing);
		Assert.InRange(bear.transform.position.z, 1.4f, 1.6f);
		Scenes.Stick(0.6f, 0.8f);
		Scenes.Wait(1);
		Assert.Equal("BullRunning", script.BearObject.GetComponent<Animation>().playing);
		Assert.InRange(bear.transform.eulerAngles.y, 35, 38);
		// At a time scale of 0.4 the scale climbs back to 1 between the nineteenth and
		// twenty-first frame.
		Time.timeScale = 0.4f;
		Scenes.Wait(19 * Scenes.Frame);
		Assert.True(Time.timeScale < 1);
		Scenes.Wait(2 * Scenes.Frame);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void OnAndroidOnlyATouchThatBeginsOnTheStickDragsIt()
	{
		Application.platform = RuntimePlatform.Android;
		JoyStick stick = MakeStick();
		Scenes.Wait(Scenes.Frame);
		// Camera.ScreenPointToRay turns pixel (300, 300) into an origin offset of (3, 3, 0), so
		// the +z ray misses the stick's sphere. Pixel (0, 0) runs along the axis and hits it, so
		// only that touch drags the stick to Vector3.right. When a touch ends, the stick goes back
		// to zero.
		foreach ((Vector2 start, Vector3 held) in new[] { (new Vector2(300, 300), Vector3.zero), (new Vector2(0, 0), Vector3.right) })
		{
			Input.touches.Add(new Touch { position = start, phase = TouchPhase.Began });
			Scenes.Wait(Scenes.Frame);
			Input.touches[0] = new Touch { position = new Vector2(500, 0), phase = TouchPhase.Moved };
			Scenes.Wait(Scenes.Frame);
			Assert.Equal(held, stick.GetPosition());
			Input.touches[0] = new Touch { position = new Vector2(500, 0), phase = TouchPhase.Ended };
			Scenes.Wait(Scenes.Frame);
			Assert.Equal(Vector3.zero, stick.GetPosition());
			Input.touches.Clear();
		}
	}

	[Fact]
	public void TheBallRollsAlongTheCamerasFlatForwardAndJumps()
	{
		GameObject camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// At a yaw of 90 the camera's flat forward is +x. Ball moves at 5 units a second, so one
		// second of full Vertical input puts the ball near x = 5 with z at 0.
		camera.transform.eulerAngles = new Vector3(30, 90, 0);
		GameObject ball = new GameObject("Ball");
		ball.AddComponent<Ball>();
		ball.AddComponent<BallUserControl>();
		Input.axes["Vertical"] = 1;
		Scenes.Wait(1);
		Assert.InRange(ball.transform.position.x, 4.8f, 5.1f);
		Assert.Equal(0, ball.transform.position.z, 3);
		// Ball.Move jumps only from the ground; it sets rise to 5 and then takes off gravity.
		// After 0.1 seconds the ball is above y = 0.
		Input.held.Add("Jump");
		Scenes.Wait(0.1f);
		Assert.True(ball.transform.position.y > 0);
	}
}
