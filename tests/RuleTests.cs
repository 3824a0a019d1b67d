/*
 * Checks the counts, branches and rejected inputs behind the jobs: how many loads each level needs
 * before a vehicle swap, which hits end a run, when a button does or does not click, and how the
 * timer treats pauses and out-of-range changes. Like the job tests it loads levels by index and
 * drives them with player input lines, or builds a lone script on a bare object.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void TargetDetection_Level5SwapsTractorsAfterFiveLoadsAndSucceedsAfterFiveUnloads()
	{
		Application.LoadLevel(5);
		// Level 5 keeps tractor1 through three trips and retires it by the fifth; the job then
		// ends on the tenth unload, not the ninth.
		Trips(3);
		Assert.True(Shown("tractor1"));
		Trips(2);
		Assert.False(Shown("tractor1"));
		Assert.True(Shown("tractP12"));
		Trips(4);
		Assert.False(Shown("tractP13") || Shown(Success));
		Trips(1);
		Assert.True(Shown(Success) && Shown("tractP16"));
	}

	[Theory]
	[InlineData(4, 3, "Parking7")]
	[InlineData(6, 4, "Parking8")]
	public void ForkLifter_LevelsSwapAfterTheirLoadsAndEndAtTheirLastBay(int level, int loads, string last)
	{
		Application.LoadLevel(level);
		// A level swaps forklifts on its loads-th trip and needs twice that many unloads in all,
		// with the last one at the named bay: level 4 ends on its sixth unload at Parking7, level
		// 6 on its eighth at Parking8.
		Trips(loads - 1);
		Assert.True(Shown("forklift1"));
		Trips(1);
		Assert.True(Shown("forklift2"));
		Trips(loads - 1);
		Assert.False(Shown(Success));
		Do("forward 3", "wait 1");
		Assert.True(Shown(last));
		Do("back 3", "wait 1");
		Assert.True(Shown(Success));
	}

	[Fact]
	public void Detection2_GroundHitsDoNotCountAndTheFourthOtherHitShowsGameOver_ARestartCountsAfresh()
	{
		Application.LoadLevel(7);
		// This sequence of moves must leave game over hidden and the next forward move must show
		// it; after a restart the same opening moves show nothing, so the count starts again at
		// zero.
		Do("forward 2", "back 1", "forward 1", "back 1");
		Assert.False(Shown(Failure));
		Do("forward 1");
		Assert.True(Shown(Failure));
		Do("click gameover_button_restart", "forward 2", "back 1");
		Assert.False(Shown(Failure));
	}

	[Fact]
	public void Detection2_BarrierStaysShutOutsideLevels5_8And12()
	{
		Application.LoadLevel(7);
		// Level 7 reaches the parking as level 8 does in the job tests, but its barrier stays
		// shown.
		Do("forward 2", "forward 3");
		Assert.True(Shown("parking") && Shown("Barrier"));
	}

	[Fact]
	public void DialogButton_ReleaseOffOrWhileInactiveGivesNoClick_DisabledKeepsItsLookButClicks()
	{
		DialogButton button = PlayButton();
		SpriteRenderer render = button.GetComponent<SpriteRenderer>();
		Mouse(480, 320, true);
		// Releasing at (10, 10), away from the button, restores its first sprite without a click,
		// since the level stays 1.
		Mouse(10, 10, false);
		Assert.Same(button.texture1, render.sprite);
		button.SetActive(false);
		Mouse(480, 320, true);
		Mouse(480, 320, false);
		Assert.Equal(1, Application.loadedLevel);
		button.SetActive(true);
		// A disabled button keeps its first sprite and full scale while held, yet its release
		// still loads level 2.
		button.SetDisable(true);
		Mouse(480, 320, true);
		Do("wait 0.5");
		Assert.Same(button.texture1, render.sprite);
		Assert.Equal(1f, button.transform.localScale.x);
		Mouse(480, 320, false);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void DialogButton_OnAndroidATouchReleasedOverItClicks()
	{
		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel(1);
		Do("wait 0.1");
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
		{
			// On Android the button reads touches instead of the mouse: a Began frame and then an
			// Ended frame at the centre make one click.
			Input.touches = new[] { new Touch { position = new Vector2(480, 320), phase = phase } };
			Do("wait 0.02");
		}
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void DialogButton_StartFitsScaleAndXPositionToTheScreen()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Application.LoadLevel(1);
		Do("wait 0.02");
		Transform button = Obj("button_play").transform;
		// The scale is the ratio of screen shapes, (1280 / 720) / (960 / 640), about 1.185, and
		// the x position is 480 times that, about 568.9; y scale and y position stay as they were.
		Assert.Equal(640f / 960 * 1280 / 720, button.localScale.x, 3);
		Assert.Equal(1f, button.localScale.y);
		Assert.Equal(480f * 640 / 960 * 1280 / 720, button.position.x, 2);
		Assert.Equal(320f, button.position.y);
	}

	[Fact]
	public void GameTimer_PausedTimeDoesNotCount_IncrementPastNowAndDecrementBelowZeroReset()
	{
		GameTimer timer = new GameObject("timer").AddComponent<GameTimer>();
		timer.SetTimeDuration(60);
		timer.StartTime();
		Do("wait 10.1");
		Assert.Equal(10, timer.GetElapsedTime());
		timer.Pause();
		Do("wait 5");
		Assert.Equal(10, timer.GetElapsedTime());
		timer.Resume();
		Do("wait 2");
		// Five paused seconds are not counted: 10 before the pause plus 2 after it gives 12.
		Assert.Equal(12, timer.GetElapsedTime());
		timer.Increment(5);
		Assert.Equal(7, timer.GetElapsedTime());
		timer.Increment(100);
		// Increment takes seconds off elapsed time, 12 - 5 = 7, and an amount larger than that
		// resets it to 0 instead of going negative.
		Assert.Equal(0, timer.GetElapsedTime());
		Do("wait 3.1");
		timer.Decrement(2);
		// Decrement adds seconds: 3 elapsed after the 3.1 s wait plus 2 gives 5, and a Decrement
		// of 100 also gives 0.
		Assert.Equal(5, timer.GetElapsedTime());
		timer.Decrement(100);
		Assert.Equal(0, timer.GetElapsedTime());
	}

	[Fact]
	public void GameTimer_ToggleFiresOncePerInterval()
	{
		GameTimer timer = new GameObject("timer").AddComponent<GameTimer>();
		timer.SetTimeDuration(10);
		timer.StartTime();
		int fired = 0;
		for (int frame = 0; frame < 35 * 60; frame++)
		{
			Do("wait 0.02");
			fired += timer.Toggle() ? 1 : 0;
		}
		// 2100 frames of 0.02 s make 42 s of play, during which Toggle returns true on exactly
		// three frames.
		Assert.Equal(3, fired);
	}
}
