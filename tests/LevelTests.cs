/*
 * Drives a level scene through the host's text commands and checks what the player would see. Each
 * test loads a scene with Play.Start or Play.Level, then sends presses, drags, clicks, key holds,
 * triggers, collisions and waits. It reads the results from static fields of the game's scripts,
 * scene objects found by name, wheel collider torques and the text that was drawn. The game keeps
 * its state in statics, so the tests depend on the engine reset in Play.Start and on the assembly
 * attribute in Play that runs them one at a time. Play.Do also fails a test if any output line
 * begins with "exception".
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelStartSpawnsTheTruckWithTheControlsHidden ()
	{
		// Start returns every line the host printed, so the ad request is checked in that output
		// rather than in the scene.
		Assert.Contains("ad asked for GAME_PLAY (no ad shown)", Play.Start("LEVEL3", "wait 0.1"));
		Assert.Equal(3, JControlledCar.currentlevel);
		Assert.True(Play.Find("Light").activeInHierarchy);
		Assert.Equal(Play.Find("Playerpos").transform.position, Play.Truck.transform.position);
		Assert.False(Play.Find("NewPlayareabtns").activeInHierarchy);
		Assert.False(Play.Find("pause").activeInHierarchy);
		// A second Start resets the engine, so Level1 begins fresh; after 3.5 seconds the light is
		// hidden and helpPop is fully opaque.
		Play.Start("Level1", "wait 3.5");
		Assert.False(Play.Find("Light").activeInHierarchy);
		Assert.Equal(1, Play.Find("helpPop").guiTexture.color.a);
	}

	[Fact]
	public void LoadsOnTheTruckShowTheStartButtonThatStartsTheLevel ()
	{
		Play.Start("LEVEL1", "wait 0.1", "press Cube1", "drag 300 400", "release");
		Assert.True(Drag2.dragStops);
		Assert.False(Drag2.onbase);
		Vector3 moved = Play.Find("Cube1").transform.position;
		Assert.NotEqual(new Vector3(-6, 1, 25), moved);
		// The start button stays hidden until both Cube1 and Cube2 have triggered the truck.
		Play.Do("trigger truck3(Clone) Cube1");
		Assert.False(Play.Drawn("startBtn"));
		Play.Do("trigger truck3(Clone) Cube2");
		Assert.True(Play.Drawn("startBtn"));
		// The click at (1100, 40) is also the tap that Play.Level uses to start. After 1.1 seconds
		// the clock has counted down from 02:00 to 01:59.
		Play.Do("click 1100 40", "wait 1.1");
		Assert.True(JControlledCar.started);
		Assert.True(Play.Find("NewPlayareabtns").activeInHierarchy);
		Assert.True(Play.Find("pause").activeInHierarchy);
		Assert.True(Play.Drawn("01:59"));
		// After the start, a drag no longer moves the load.
		Play.Do("press Cube1", "drag 600 100", "release");
		Assert.Equal(moved, Play.Find("Cube1").transform.position);
	}

	[Fact]
	public void StartButtonWaitsForEveryLoadPresentAndALiftedOne ()
	{
		// LEVEL3 has one load, but having it on the truck is not enough; the button shows only
		// once it has also been lifted.
		Play.Start("LEVEL3", "wait 0.1", "trigger truck3(Clone) Cube1");
		Assert.False(Play.Drawn("startBtn"));
		Play.Do("press Cube1", "release", "wait 0.1");
		Assert.True(Play.Drawn("startBtn"));
		Play.Start("LEVEL1", "wait 0.1", "press Cube1", "release", "trigger truck3(Clone) Cube2");
		Assert.False(Play.Drawn("startBtn"));
		// In LEVEL2 the button waits for the third load, Cube3.
		Play.Start("LEVEL2", "wait 0.1", "press Cube1", "release", "trigger truck3(Clone) Cube1", "trigger truck3(Clone) Cube2");
		Assert.False(Play.Drawn("startBtn"));
		Play.Do("trigger truck3(Clone) Cube3");
		Assert.True(Play.Drawn("startBtn"));
	}

	[Fact]
	public void DrivingControlsReachTheWheels ()
	{
		Play.Level("LEVEL1");
		JControlledCar car = Play.Truck;
		// Holding up drives the wheel with no brake. Half a second after the key is released, the
		// torque is gone and the brake is on.
		Play.Do("key up 0.5");
		Assert.NotEqual(0, Play.Wheel("BL").motorTorque);
		Assert.Equal(0, Play.Wheel("BL").brakeTorque);
		Play.Do("wait 0.1");
		Assert.Equal(0, Play.Wheel("BL").motorTorque);
		Assert.NotEqual(0, Play.Wheel("BL").brakeTorque);
		Play.Do("press GDrivee", "wait 0.2");
		Assert.NotEqual(0, Play.Wheel("BR").motorTorque);
		Play.Do("release");
		Rect wheel = Play.Find("steeringwheel").guiTexture.GetScreenRect();
		// This point lies 100 pixels from the wheel's centre, 75 degrees round from straight up,
		// to the left and above. A drag there is expected to give half of maxSteer to the left, to
		// 3 decimal places.
		float x = wheel.x + wheel.width / 2 - 100 * (float)Math.Sin(75 * Mathf.Deg2Rad), y = wheel.y + wheel.height / 2 + 100 * (float)Math.Cos(75 * Mathf.Deg2Rad);
		// The invariant format keeps a decimal point in the numbers whatever the machine's
		// culture.
		Play.Do("press steeringwheel", FormattableString.Invariant($"drag {x} {y}"));
		Assert.Equal(-0.5f * car.maxSteer, Play.Wheel("FL").steerAngle, 3);
		Play.Do("release");
		Assert.Equal(0, Play.Wheel("FR").steerAngle);
		Play.Reverse();
		Assert.True(changetexture.swipegear);
		Assert.Equal("reversetex", Play.Find("gearlever").guiTexture.texture.name);
		// Key t switches to front-wheel drive, after which the back-left brake reads zero.
		Play.Do("key t 0.1");
		Assert.Equal(JWheelType.Front, car.wheelDrive);
		Assert.Equal(0, Play.Wheel("BL").brakeTorque);
		int gear = car.CurrentGear;
		Play.Do("key g 0.1", "key page up 0.1", "wait 0.5");
		Assert.Equal(gear + 1, car.CurrentGear);
	}

	[Fact]
	public void AutomaticGearboxShifts ()
	{
		Play.Level("LEVEL3");
		JControlledCar car = Play.Truck;
		Play.Do("key page up 0.1");
		Assert.Equal(1, car.CurrentGear);
		Play.Do("key up 0.1");
		// Without the lever swipe, holding up leaves gear 0 with negative motor torque. After
		// Reverse, the same key gives gear 1 with positive torque.
		Assert.Equal(0, car.CurrentGear);
		Assert.True(Play.Wheel("BL").motorTorque < 0);
		Play.Reverse();
		Play.Do("key up 0.1");
		Assert.Equal(1, car.CurrentGear);
		Assert.True(Play.Wheel("BL").motorTorque > 0);
		// Setting 2000 rpm on every wheel collider makes the automatic box shift twice within 0.2
		// seconds, from 1 to 3.
		foreach (WheelData wd in car.wheels)
			wd.col.rpm = 2000;
		Play.Do("key up 0.2");
		Assert.Equal(3, car.CurrentGear);
	}

	[Fact]
	public void CameraFollowsTheTruckAndCyclesItsViews ()
	{
		Play.Level("LEVEL3");
		Transform camera = Play.Find("Main Camera").transform;
		Play.Do("wait 2");
		float before = camera.position.z;
		// The truck is moved 50 units back along z. Three seconds later the camera must have
		// followed by the same amount, within 1 unit.
		Play.Truck.transform.position = Play.Truck.transform.position + new Vector3(0, 0, -50);
		Play.Do("wait 3");
		Assert.Equal(before - 50, camera.position.z, 1.0);
		// Each click at (20, 700) steps the view. The first gives view 2 with the driver shown and
		// the camera at drivepos, the next hides the driver, and a third returns to view 1.
		Play.Do("click 20 700", "wait 0.1");
		Assert.Equal(2, JControlledCar.camview);
		Assert.True(Play.Find("driver").activeInHierarchy);
		Assert.Equal(JControlledCar.drivepos, camera.position);
		Play.Do("click 20 700", "wait 0.1");
		Assert.False(Play.Find("driver").activeInHierarchy);
		Play.Do("click 20 700");
		Assert.Equal(1, JControlledCar.camview);
	}

	[Fact]
	public void ClockCountsDownFromTwoMinutesThenFailsTheLevel ()
	{
		Play.Level("LEVEL3");
		Assert.True(Play.Drawn("02:00"));
		// A minute after the start the clock reads 01:00, and after the second minute the
		// levelfail scene is loaded.
		Play.Do("wait 60");
		Assert.True(Play.Drawn("01:00"));
		Play.Do("wait 60");
		Assert.Equal("levelfail", Application.loadedLevelName);
	}

	[Fact]
	public void ReachingTheDestinationFinishesTheLevel ()
	{
		Play.Level("LEVEL3");
		Play.Do("collide truck3(Clone) Destination");
		Assert.Equal("levelcomplete", Application.loadedLevelName);
		// On LEVEL10 the same collision leads to Gamewin instead of levelcomplete.
		Play.Level("LEVEL10");
		Play.Do("collide truck3(Clone) Destination");
		Assert.Equal("Gamewin", Application.loadedLevelName);
	}

	[Fact]
	public void LandmineBlowsTheTruckUp ()
	{
		Play.Level("LEVEL3");
		// The landmine detaches the wheels and throws them up at 1000. It also plays the blast,
		// hides the controls, stops the camera follow and halves the time scale.
		Play.Do("collide truck3(Clone) landminef", "wait 0.1");
		Assert.True(JControlledCar.landmite);
		Assert.Null(Play.Find("wheelBL").transform.parent);
		Assert.Equal(1000, Play.Find("wheelBL").rigidbody.velocity.y);
		Assert.True(Play.Find("blastsound").activeInHierarchy);
		Assert.False(Play.Find("NewPlayareabtns").activeInHierarchy);
		Assert.False(Play.Find("Main Camera").GetComponent<newsmoothfollow>().enabled);
		Assert.Equal(0.5f, Time.timeScale);
		// the pause menu still opens, though its play buttons are gone, and retries the level whole
		Host.Run("tap pause", "tap retry", "wait 0.5");
		Assert.False(Drag2.truckblast);
		Assert.NotNull(Play.Find("wheelBL").transform.parent);
		Play.Level("LEVEL3");
		// An obstacle sets truckblast but leaves landmite false.
		Play.Do("collide truck3(Clone) obstacle");
		Assert.True(Drag2.truckblast);
		Assert.False(JControlledCar.landmite);
	}

	[Fact]
	public void PauseButtonStopsTheGame ()
	{
		Play.Level("LEVEL3");
		Play.Do("tap pause");
		Assert.True(Play.Find("pausescreen").activeInHierarchy);
		Assert.False(Play.Find("NewPlayareabtns").activeInHierarchy);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void PauseMenuResumesRetriesAndGoesHome ()
	{
		Play.Level("LEVEL3");
		Play.Do("tap pause", "tap close");
		Assert.True(Play.Find("NewPlayareabtns").activeInHierarchy);
		Assert.False(Play.Find("pausescreen").activeInHierarchy);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		// Retry reloads the same level unstarted, with time running at normal speed again.
		Play.Do("tap pause", "tap retry", "wait 0.1");
		Assert.Equal("LEVEL3", Application.loadedLevelName);
		Assert.False(JControlledCar.started);
		Assert.Equal(1, Time.timeScale);
		Play.Level("LEVEL3");
		Play.Do("tap pause", "tap home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseMenuKeepsTheSoundMutedFromTheSettings ()
	{
		Play.Level("LEVEL3");
		// Mute is set after Level because Play.Start clears it. Close, retry and home must all
		// then leave the volume at 0.
		mute.mute1 = true;
		Play.Do("tap pause", "tap close");
		Assert.Equal(0, AudioListener.volume);
		Play.Do("tap pause", "tap retry");
		Assert.Equal(0, AudioListener.volume);
		Play.Level("LEVEL3");
		mute.mute1 = true;
		Play.Do("tap pause", "tap home");
		Assert.Equal(0, AudioListener.volume);
	}
}
