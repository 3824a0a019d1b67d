/*
 * Drives the game's jobs through the shared fixture and checks what a player would see: which
 * objects are shown, where they stand and which level is loaded. Level tests load a level by index
 * and then feed forward, back, wait and click lines to the input player, so each count of trips
 * and seconds in them is part of the expected rule. The other tests build bare objects, add one
 * game script and step frames with waits. Static game flags and event lists outlive a test, so the
 * tests that touch them set or restore them.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>One test a job that the game offers.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void LoadingPulsesBlocksInTurnThenLoadsMainMenuAfterFiveSeconds()
	{
		Application.LoadLevel(0);
		Do("wait 0.25");
		// At 0.25 s the first block has grown past its rest scale while the second still sits at
		// exactly 1, which shows the blocks pulse one after another.
		Assert.True(Obj("block0").transform.localScale.x > 1.05f);
		Assert.Equal(1f, Obj("block1").transform.localScale.x);
		Do("wait 0.5");
		Assert.True(Obj("block1").transform.localScale.x > 1.05f);
		Assert.Equal(1f, Obj("block2").transform.localScale.x);
		// The waits after loading add up to 0.25 + 0.5 + 4.1 = 4.85 s, just under five seconds, so
		// Loading must still be current; the next 0.2 s brings the total to 5.05 s, past the
		// switch to MainMenu.
		Do("wait 4.1");
		Assert.Equal("Loading", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayLoadsTheFirstLevel()
	{
		Application.LoadLevel(1);
		Do("wait 0.1", "click button_play");
		// Index 2 is the first playable level, the same level the potato test loads directly.
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void PotatoRunsPickLoadSwapTractorsAndUnloadToSuccess()
	{
		Application.LoadLevel(2);
		GameObject tractor = Obj("tractor1"), arrow = Obj("arrow_tractor1");
		Do("forward 1");
		Assert.True(Shown("dust"));
		Do("forward 1");
		// After the two forward steps the tractor sits at exactly z = 20 and is kinematic, and the
		// parking marker, race, arrow and dust are all hidden, so it counts as parked in the
		// loading bay.
		Assert.Equal(20f, tractor.transform.position.z);
		Assert.True(tractor.GetComponent<Rigidbody>().isKinematic);
		Assert.False(Shown("Parking1") || Shown("race") || Shown("arrow_tractor1") || Shown("dust"));
		Do("wait 1.5");
		Assert.Equal("Take 0010", tractor.GetComponent<Animation>().playing);
		Assert.True(Shown("potatoes") && Shown("Parking2") && Shown("race") && arrow.GetComponent<TargetPod1>().enabled);
		Assert.False(Shown("p1") || arrow.GetComponent<TargetPod>().enabled);
		// A forward z below -0.9 keeps the arrow within about 26 degrees of pointing back along
		// -z, toward the bay behind.
		Assert.True(arrow.transform.forward.z < -0.9f);
		Do("back 3", "wait 1");
		Assert.True(Shown("tractP1"));
		Assert.False(Shown("potatoes"));
		// The first unload came at the back step above, so these two trips make three loads and
		// three unloads, after which tractor1 goes and tractor2 takes control. The camera check
		// rounds to one decimal place.
		Trips(2);
		Assert.False(Shown("tractor1"));
		Assert.True(Obj("tractor2").GetComponent<CarController>().enabled);
		Assert.Equal(50f, CameraX(), 1);
		Do("forward 3", "wait 1");
		Assert.False(Shown("tractP4"));
		Do("back 3", "wait 1");
		Assert.True(Shown("tractP7"));
		// Unloads so far: one before the trips, two in them, one just above, and this one makes
		// five; success is still hidden here and appears only after the sixth.
		Trips(1);
		Assert.False(Shown(Success));
		Trips(1);
		Assert.True(Shown(Success));
	}

	[Fact]
	public void SackRunsPickLoadSwapForkliftsAndUnloadToSuccess()
	{
		Application.LoadLevel(3);
		Do("forward 3");
		Assert.False(Shown("sack1"));
		Assert.True(Shown("forkSack") && Shown("Parking2"));
		// The first unload happens here; the single trip below is the second, which retires
		// forklift1.
		Do("wait 1", "back 3", "wait 1");
		Assert.True(Shown("tract1"));
		Assert.False(Shown("forkSack"));
		Trips(1);
		Assert.False(Shown("forklift1"));
		Assert.True(Shown("forklift2") && Shown("Parking4"));
		Assert.Equal(50f, CameraX(), 1);
		Do("forward 3", "wait 1");
		Assert.False(Shown("sack3"));
		Assert.True(Shown("forkSack1") && Shown("Parking5"));
		Do("back 3", "wait 1");
		Assert.True(Shown("sack5"));
		Do("forward 3", "wait 1");
		Assert.True(Shown("Parking6"));
		Assert.False(Shown(Success));
		// This back step is the fourth unload, and it is the one that ends the sack job in
		// success.
		Do("back 3", "wait 1");
		Assert.True(Shown(Success) && Shown("sack6"));
	}

	[Fact]
	public void BayParkingSnapsOpensBarrierPassesControlAndSucceedsInTheGreenBay()
	{
		Application.LoadLevel(8);
		GameObject car = Obj("car2");
		Do("forward 2", "forward 3");
		// An exact vector equality shows the car is snapped onto the bay at (50, 0, 20) rather
		// than left wherever its last move ended.
		Assert.Equal(new Vector3(50, 0, 20), car.transform.position);
		Assert.True(Shown("parking") && Shown("greenparking"));
		Assert.False(Shown("Barrier") || Obj("car3").GetComponent<CarController>().enabled);
		// The next car gets control only after this 3 s wait, and the camera then sits at x = 100,
		// one bay step beyond the 50 seen in the other jobs.
		Do("wait 3");
		Assert.True(Obj("car3").GetComponent<CarController>().enabled);
		Assert.Equal(100f, CameraX(), 1);
		Do("forward 3", "wait 1");
		Assert.False(Shown(Success));
		// Success is still hidden 1 s after the last car's move and shown after a further 2.5 s,
		// so it comes between 1 and 3.5 s after that move.
		Do("wait 2.5");
		Assert.True(Shown(Success));
	}

	[Fact]
	public void ParkingOnASpotEasesTheCarInAndPassesControl()
	{
		Application.LoadLevel(7);
		GameObject car = Obj("car1"), marker = Obj("arrow_car1");
		Do("wait 0.1");
		Vector3 toSpot = Obj("spot").transform.position - marker.transform.position;
		// The marker's forward y equals the y part of the unit vector toward the spot, to three
		// decimals, so the marker points at the spot at least in height.
		Assert.Equal(toSpot.y / toSpot.magnitude, marker.transform.forward.y, 3);
		Do("forward 2");
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		// In the bool context the marker object counts as false, which is how Unity's object test
		// reads a destroyed object, so parking removes the marker.
		Assert.False(car.GetComponent<CarController>().enabled || car.GetComponent<Rotation>().enabled || Shown("spot") || marker);
		Assert.True(Obj("car2").GetComponent<CarController>().enabled);
		Do("wait 2");
		// Within 2 s the car has eased to beyond z = 19.5 even though it is kinematic and has lost
		// control.
		Assert.True(car.transform.position.z > 19.5f);
		Assert.Equal(50f, CameraX(), 1);
	}

	[Fact]
	public void ResultDialogShowsItsResultTextsAndRestartsOrGoesNext()
	{
		Application.LoadLevel(9);
		Do("wait 0.1");
		GameDialogs dialogs = GameObject.Find("Main Camera").GetComponent<GameDialogs>();
		Assert.False(Shown("gameover_dialog"));
		dialogs.Dia_GameOver();
		Assert.True(Shown(Failure) && Shown("gameover_button_restart"));
		Assert.False(Shown(Success));
		dialogs.dialog.SetHeadshotText(7);
		dialogs.dialog.SetRewardValue("100");
		dialogs.dialog.SetTargetObjectiveText("Park");
		dialogs.dialog.SetTotalPoints("250");
		// The four value labels joined by spaces must read back exactly what the four setters
		// wrote, in the same order.
		Assert.Equal("7 100 Park 250", string.Join(" ", Array.ConvertAll(new[] { "text_headshot_value", "text_reward_value", "text_target_objective", "text_total_points_value" }, n => Obj(n).GetComponent<TextMesh>().text)));
		GameObject before = Obj("gameover_dialog");
		// The static flag is raised before the restart click so that the check below proves the
		// restart clears it.
		GameConstants.isGameOver = true;
		Do("click gameover_button_restart");
		Assert.Equal(9, Application.loadedLevel);
		// A different dialog object after the click shows the restart reloaded level 9 instead of
		// only hiding the dialog.
		Assert.NotSame(before, Obj("gameover_dialog"));
		Assert.False(GameConstants.isGameOver);
		Do("wait 0.1");
		// The restart made a new camera, so the dialog script has to be fetched again from it.
		dialogs = GameObject.Find("Main Camera").GetComponent<GameDialogs>();
		dialogs.Dia_Success();
		Assert.True(Shown(Success));
		Assert.False(Shown(Failure));
		dialogs.dialog.Hide();
		Assert.False(Shown("gameover_dialog"));
		// The dialog is shown again after Hide so that its next button is active; that button
		// loads the following level, 10.
		dialogs.Dia_Success();
		Do("click gameover_button_next");
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void SpriteButtonShrinksAndSwapsWhilePressedAndClicksOnRelease()
	{
		DialogButton button = PlayButton();
		SpriteRenderer render = button.GetComponent<SpriteRenderer>();
		// 480, 320 is the centre of the 960 by 640 screen the fixture sets, where the Play button
		// sits.
		Mouse(480, 320, true);
		Do("wait 0.5");
		Assert.Same(button.texture2, render.sprite);
		// Held for 0.5 s, the button shrinks to between half and 0.6 of its size and shows its
		// second sprite.
		Assert.InRange(button.transform.localScale.x, 0.5f, 0.6f);
		Mouse(480, 320, false);
		Assert.Same(button.texture1, render.sprite);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void CountdownBarDrawsFrameShrinkingBarAndClock()
	{
		GameTimer timer = new GameObject("timer").AddComponent<GameTimer>();
		timer.SetTimeDuration(60);
		timer.StartTime();
		// The constructor's 0.02 s wait came before the timer existed, so the timer has 30.1 s of
		// play, which GetElapsedTime reports as 30 whole seconds.
		Do("wait 30.1");
		Assert.Equal(30, timer.GetElapsedTime());
		Assert.Equal(new[] { timer.texture_gameplay_timerbar_back, timer.texture_gameplay_timebar, timer.texture_gameplay_timebar_clock }, GUI.drawn.ConvertAll(d => d.texture));
		// The bar shrinks with the exact time: 400 - 400 / 60 * 30.1 = 199.33, and precision 0
		// compares the rounded values, 199.
		Assert.Equal(400 - 400 / 60f * 30.1f, GUI.drawn[1].rect.width, 0);
	}

	[Fact]
	public void SharedStateResetsTheRoundAndStoresAdRemoval()
	{
		PlayerPrefs.SetInt("removeads", 0);
		PlayerPrefs.SetInt("unlocked", 1);
		// The restore button counts as disabled only with both removeads and unlocked at 1; either
		// at 0 leaves it enabled, as the three checks show.
		Assert.False(GameConstants.isRestoreButtonDisabled());
		GameConstants.DisableAds();
		Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
		Assert.True(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 0);
		Assert.False(GameConstants.isRestoreButtonDisabled());
		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
		GameConstants.totalCoins = 5;
		GameConstants.totalCash = 100;
		GameConstants.levelNo = 3;
		GameConstants.Reset();
		// Reset clears the four flags and the coins, but keeps the cash and the level number.
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed || GameConstants.isAdsEnabled);
		Assert.Equal((0, 100, 3), (GameConstants.totalCoins, GameConstants.totalCash, GameConstants.levelNo));
		// The ads flag is static and is left false by this test, so it is set back for the tests
		// that follow.
		GameConstants.isAdsEnabled = true;
	}

	[Fact]
	public void GameOverEventsReachTheirSubscribers()
	{
		int over = 0, collide = 0;
		EventBroadcaster.EventAction onOver = () => over++, onCollide = () => collide++;
		EventBroadcaster.GameOverMsg += onOver;
		EventBroadcaster.GameOverMsg2 += onCollide;
		EventBroadcaster events = new GameObject("events").AddComponent<EventBroadcaster>();
		events.GameOver();
		events.GameOverCollide();
		events.GameOverCollide();
		// The handlers are removed before the assert so that a failure cannot leave them on the
		// static events for later tests.
		EventBroadcaster.GameOverMsg -= onOver;
		EventBroadcaster.GameOverMsg2 -= onCollide;
		Assert.Equal((1, 2), (over, collide));
	}

	[Fact]
	public void MissionIntroPausesAndShowsTheMissionAfterATenthOfASecond()
	{
		GameObject player = new GameObject("player") { tag = "Player" }, mission = new GameObject("mission"), controls = new GameObject("controls");
		Rotation rotation = player.AddComponent<Rotation>();
		mission.SetActive(false);
		// The pause flag is static and may still be set from an earlier test, so it is cleared
		// before the intro runs.
		TimeController.isGamePaused = false;
		spriteRender intro = new GameObject("intro").AddComponent<spriteRender>();
		intro.mission = mission;
		intro.controls = controls;
		Do("wait 0.05");
		Assert.True(controls.activeSelf);
		Do("wait 0.1");
		// By 0.15 s the controls are hidden, the Rotation on the Player-tagged object is off, the
		// game is paused and the mission is shown.
		Assert.False(controls.activeSelf || rotation.enabled);
		Assert.True(TimeController.isGamePaused && mission.activeSelf);
	}

	[Fact]
	public void ChaseMovesAt35ASecondFacingTheTargetWithoutOvershooting()
	{
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(60, 0, 80);
		MoveFast chaser = new GameObject("chaser").AddComponent<MoveFast>();
		chaser.Target = target.transform;
		Do("wait 1");
		// The target lies 100 away along (0.6, 0, 0.8) from the origin; after 1 s at 35 a second
		// the chaser is 35 along that line, at z = 28 and x = 21.
		Assert.Equal(28f, chaser.transform.position.z, 2);
		Assert.Equal(0.6f, chaser.transform.forward.x, 3);
		Do("wait 2");
		// Three seconds at 35 would be 105, past the 100 to the target, so an exact match shows
		// the chaser stops on it.
		Assert.Equal(target.transform.position, chaser.transform.position);
	}

	[Fact]
	public void SpinnersTurn18DegreesAFrameAboutZAnd18ASecondAboutY()
	{
		Transform excavator = new GameObject("excavator").AddComponent<rotationexcavator>().transform;
		Do("wait 1");
		Transform spinner = new GameObject("spinner").AddComponent<rotations>().transform;
		Do("wait 0.02");
		double angle = 18 * Math.PI / 180;
		// The excavator's expected angle about Y is 18 degrees plus a sixtieth of 18, 18.3
		// degrees, for its first second and the extra wait; the spinner, added later, has made one
		// 18-degree step about Z, which lifts the x axis to y = sin 18 degrees.
		Assert.Equal(Math.Sin(angle + angle / 60), (excavator.rotation * Vector3.forward).x, 3);
		Assert.Equal(Math.Sin(angle), (spinner.rotation * new Vector3(1, 0, 0)).y, 3);
	}

	[Fact]
	public void PathGizmosJoinSuccessiveWaypoints()
	{
		GameObject path = new GameObject("path");
		path.AddComponent<PathShow>();
		for (int i = 0; i < 3; i++)
			new GameObject("waypoint" + i).transform.parent = path.transform;
		path.transform.GetChild(1).position = new Vector3(10, 0, 0);
		path.transform.GetChild(2).position = new Vector3(10, 0, 10);
		Do("wait 0.02");
		// Three waypoints give two segments, each from one child to the next in the order they
		// were parented; waypoint0 stays at the origin.
		Assert.Equal(new[] { (Vector3.zero, new Vector3(10, 0, 0)), (new Vector3(10, 0, 0), new Vector3(10, 0, 10)) }, Gizmos.lines);
	}

	[Fact]
	public void ResolutionFitScalesThePixelInset()
	{
		Screen.width = 1920;
		Screen.height = 960;
		GameObject hud = new GameObject("hud");
		GUITexture texture = hud.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(10, 20, 100, 50);
		hud.AddComponent<MultiresolutionObject>();
		Do("wait 0.02");
		// The screen is 1920 by 960 against the fixture's 960 by 640, so x and width double (1920
		// / 960 = 2) and y and height grow by 960 / 640 = 1.5: (10, 20, 100, 50) becomes (20, 30,
		// 200, 75).
		Assert.Equal(new Rect(20, 30, 200, 75), texture.pixelInset);
	}
}
