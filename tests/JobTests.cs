/*
 * Drives the game through Example.Command in xunit facts, each starting from cleared PlayerPrefs
 * and a freshly loaded main menu. All facts share static game state, so parallel runs are turned
 * off. Run sends comma-separated commands and returns the one-line state the last one reports, or,
 * with printed set, also everything written to the console, such as ad and link logs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The game's jobs through the example's scenes and commands.
public class JobTests
{
	public JobTests()
	{
		PlayerPrefs.DeleteAll ();
		Example.Start ();
	}

	// Runs commands separated by commas; gives the last state, or all that was printed.
	static string Run(string commands, bool printed = false)
	{
		var output = new StringWriter ();
		Console.SetOut (output);
		string state = "";
		foreach (string command in commands.Split (','))
			state = Example.Command (command);
		return printed ? output + state : state;
	}

	[Fact]
	public void J1_PlayShowsLoadingThenGameplay()
	{
		Assert.EndsWith ("shown: Loading", Run ("play"));
		// Play leaves the menu's loading screen shown; a one-second wait of 50 frames is expected
		// to reach gameplay on the time-trial level.
		Assert.StartsWith ("TimeTrial", Run ("wait 1"));
	}

	[Fact]
	public void J2_QuitDialog()
	{
		Assert.Matches ("exit ad(.|\n)*shown: QuitDialog$", Run ("exit", true));
		Assert.EndsWith ("shown:", Run ("no"));
		Assert.EndsWith ("shown:", Run ("exit,close"));
		bool quit = false;
		Application.quitting += () => quit = true;
		Run ("exit,yes");
		Assert.True (quit);
	}

	[Fact]
	public void J3_Links()
	{
		Assert.Matches ("details\\?id=" + Application.identifier + "(.|\n)*developer(.|\n)*privacy-policy", Run ("rate,more,privacy", true));
	}

	[Fact]
	public void J4_NewGameShowsResetPopup()
	{
		Assert.EndsWith ("shown: ResetPopup", Run ("newgame"));
	}

	[Fact]
	public void J5_J13_OnlyTheFirstLevelIsOpenAtFirst_ALockedButtonTakesNoClick()
	{
		// A fresh save is expected to show level 1 open with --:-- as its time and level 2 locked
		// with a blank time.
		Assert.Equal ("level 1 open, stars 0, time --:-- | level 2 locked, stars 0, time ", Run ("play,wait 1,home,wait 1"));
		// The locked button fails the level guard in Command, so the command falls to the default
		// reply.
		Assert.StartsWith ("not a command", Run ("level 2"));
	}

	[Fact]
	public void J6_LevelSetUp()
	{
		PrefsManager.setCurrentLevel (1);
		PlayerPrefs.SetInt ("SelectedGun", 2);
		// Current level 1 picks Level2, the free-time level, with one wave of 2 enemies; the wave
		// shows as 1 because the report adds one.
		Assert.StartsWith ("FreeTime: time 0, stars 3, wave 1, enemies 2", Run ("play,wait 1"));
		var levels = Example.levels;
		Assert.True (!levels.levels [0].activeSelf && levels.levels [1].activeSelf && levels.currentLevel.levelsWave [0].waveParent.activeSelf);
		Assert.Equal ((10, 2), (levels.ourPlayer.transform.position.x, levels.player.firstWeapon));
	}

	[Fact]
	public void J7_TimeTrialCountsDownAndFailsOnTimeOut_FreeTimeCountsUp_StarsDropAtTheLimits()
	{
		// The trial counts down from 30: 19 left is under the 20-second limit, giving 2 stars, and
		// 9 left under 10 gives 1. Free time counts up past 10 and 20.
		Assert.Contains ("time 19, stars 2", Run ("play,wait 1,wait 11"));
		Assert.Contains ("time 9, stars 1", Run ("wait 10"));
		Assert.EndsWith ("GameOverPanel", Run ("wait 11"));
		PrefsManager.setCurrentLevel (1);
		Assert.Contains ("time 11, stars 2", Run ("restart,wait 1,wait 11"));
		Assert.Contains ("time 21, stars 1", Run ("wait 10"));
	}

	[Fact]
	public void J8_WinningLevel1SavesItAndOpensLevel2_AReplayKeepsTheBetterStarsAndTime()
	{
		// Level1 needs one headshot over waves of 2 and 1; a headshot and a kill clear wave 1,
		// leaving one enemy.
		Assert.Contains ("wave 2, enemies 1", Run ("play,wait 1,wait 5,headshot,kill"));
		Assert.EndsWith ("LevelCompletePanel", Run ("kill,wait 2"));
		string saved = "level 1 open, stars 3, time 5 sec | level 2 open, stars 0, time --:--";
		Assert.Equal (saved, Run ("home,wait 1"));
		Assert.Contains ("stars 2", Run ("level 1,wait 1,wait 15"));
		Assert.Equal (saved, Run ("headshot,kill,kill,wait 2,home,wait 1"));
		Assert.StartsWith ("FreeTime", Run ("level 2,wait 0.1"));
	}

	[Fact]
	public void J9_MissedHeadshotGoalFailsAndTheCameraGlidesToItsEnd()
	{
		// Three kills with no headshot miss the goal of one, so game over is expected with the
		// camera still partway down from y 10 toward 2.
		Assert.Matches ("camera \\(0.00, [3-9].*GameOverPanel$", Run ("play,wait 1,kill,kill,kill,wait 0.6"));
		Assert.Contains ("camera (0.00, 2.00, -4.00)", Run ("wait 1"));
	}

	[Fact]
	public void J10_PauseFreezesTheTimer_PopupButtonsLoadScenes()
	{
		Assert.Matches ("time 30.*PausePopup$", Run ("play,wait 1,pause,wait 5"));
		Assert.Contains ("time 25", Run ("resume,wait 5"));
		Assert.Matches ("time 24.*shown:$", Run ("pause,close,wait 1"));
		Assert.EndsWith ("Loading", Run ("kill,restart"));
		Assert.Contains ("enemies 2", Run ("wait 1"));
		Assert.StartsWith ("menu", Run ("scene 0,wait 1"));
		Assert.StartsWith ("level 1", Run ("play,wait 1,scene LevelSelection,wait 1"));
		Run ("level 1,wait 0.1");
		// With no loading object on the pause popup, home is still expected to reach level
		// selection.
		Example.pause.loading = null;
		Assert.StartsWith ("level 1", Run ("home"));
	}

	[Fact]
	public void J11_HidingZone()
	{
		Assert.Contains ("player invisible", Run ("play,wait 1,enter"));
		Assert.Contains ("player visible", Run ("leave"));
	}

	[Fact]
	public void J12_BounceCounterSendsWhileTracking()
	{
		Assert.Contains ("data sheet row: Ball,4.5", Run ("play,wait 1,bounce 4.5", true));
		UnityEngine.Object.FindObjectOfType<BounceCounter> ().trackBounces = false;
		Assert.DoesNotContain ("data sheet", Run ("bounce 3", true));
	}
}
