// The engine's part: builds each scene's objects as its scene file would, runs frames, and turns
// commands into a player's clicks and events.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the current scene's key objects in static fields. Build refills them on each load, and
/// Command reads them to decide which commands apply and what to report.
/// </summary>
public static class Example
{
	public static MainUIController menu;
	public static LevelSelection[] buttons;
	public static LevelsController levels;
	public static Popup pause;
	static GameObject player, zone, ball;

	/// <summary>
	/// Runs before Start's first scene load, so the scene names are set and Build hears every
	/// sceneLoaded.
	/// </summary>
	static Example()
	{
		SceneManager.sceneNames = new[] { "MainMenu", "LevelSelection", "Gameplay" };
		SceneManager.sceneLoaded += Build;
	}

	static void Main()
	{
		bool quit = false;
		// The loop stops after the reply to the command that raised quitting, or at the end of
		// input.
		Application.quitting += () => quit = true;
		Console.WriteLine(Start());
		for (string line; !quit && (line = Console.ReadLine()) != null;)
			Console.WriteLine(Command(line));
	}

	public static string Start()
	{
		SceneManager.LoadScene(0);
		// One frame after the synchronous load lets the new scripts' Start methods run before the
		// menu state is returned.
		return Command("wait 0.02");
	}

	static GameObject New(string name, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		// Objects start inactive so that components added to them get Awake and OnEnable only when
		// Build activates them, after their fields are wired.
		g.SetActive(false);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static T Add<T>(string name) where T : Component, new() { return New(name).AddComponent<T>(); }

	/// <summary>
	/// Sets the headshot goal, a start point at x, and one wave per enemy count, each wave with its
	/// own inactive parent; (trial, 5, 1, 2, 1) gives waves of 2 and 1 enemies, a start at x 5 and
	/// one headshot required.
	/// </summary>
	static GameObject Waves(Level level, float x, int headShots, params int[] enemies)
	{
		level.headShotCount = headShots;
		level.playerStartPosition = New("Start", x).transform;
		level.levelsWave = enemies.Select(n => new Level.Wave { waveParent = New("Wave"), levelsEnemy = n }).ToArray();
		return level.gameObject;
	}

	static void Build(Scene scene)
	{
		(menu, buttons, levels, pause) = (null, null, null, null);
		if (scene.buildIndex == 0) {
			menu = Add<MainUIController>("Menu");
			menu.loading = Add<Loading>("Loading").gameObject;
			menu.quitDialog = New("QuitDialog");
			menu.popupResetGame = Add<Popup>("ResetPopup").gameObject;
			menu.gameObject.SetActive(true);
		} else if (scene.buildIndex == 1) {
			buttons = new LevelSelection[2];
			for (int i = 0; i < 2; i++) {
				var b = buttons[i] = Add<LevelSelection>("Level");
				b.gameObject.AddComponent<Button>();
				b.levelNo = i;
				b.levelTxt = Add<Text>("Number");
				b.levelLock = New("Lock");
				b.starPanel = New("Stars");
				b.star = new[] { New("Star"), New("Star"), New("Star") };
				b.levelTimeText = Add<Text>("Time");
				b.gameObject.SetActive(true);
			}
		} else {
			player = New("Player");
			player.tag = "Player";
			player.AddComponent<FPSPlayer>();
			player.AddComponent<Collider>();
			levels = Add<LevelsController>("LevelsController");
			levels.ourPlayer = player;
			levels.player = player.AddComponent<PlayerWeapons>();
			var trial = Add<LevelTimeTrial>("Level1");
			trial.levelsTime = 30;
			trial.timeFor3Star = 20;
			trial.timeFor2Star = 10;
			var free = Add<LevelFreeTime>("Level2");
			free.timeFor3Star = 10;
			free.timeFor2Star = 20;
			// Level1 is a 30-second trial; Level2 starts at x 10 with one wave of 2 and no
			// headshot goal; both stay inactive here.
			levels.levels = new[] { Waves(trial, 5, 1, 2, 1), Waves(free, 10, 0, 2) };
			var ui = levels._UIController = Add<UIController>("UI");
			ui.levelCompletePanel = New("LevelCompletePanel");
			var camera = Add<GameoverCameraAnim>("GameOverPanel");
			ui.gameOverPanel = camera.gameObject;
			// The camera's fields are private, so reflection sets them: from (0, 10, -10) to (0,
			// 2, -4) at speed 0.2, looking at the player.
			foreach (var (field, value) in new (string, object)[] { ("startPoint", New("From", 0, 10, -10)), ("endPoint", New("To", 0, 2, -4)), ("Speed", 0.2f), ("lookAtObject", player.transform) })
				camera.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(camera, value);
			zone = Add<InvisiblePlayer>("HidingZone").gameObject;
			ball = New("Ball");
			ball.AddComponent<BounceCounter>().conn = ball.AddComponent<UnityDataConnector>();
			// The pause popup and the game-over camera object are left out of the activation list
			// below, so both start hidden.
			pause = Add<Popup>("PausePopup");
			pause.loading = Add<Loading>("Loading").gameObject;
			foreach (var g in new[] { player, levels.gameObject, ui.gameObject, zone, ball })
				g.SetActive(true);
		}
	}

	public static string Command(string line)
	{
		// Only the first space splits, so the rest of the line stays one argument; a line with no
		// space gives an empty argument.
		var word = line.Trim().Split(' ', 2);
		string arg = word.Length > 1 ? word[1] : "";
		float seconds = 0.02f;
		LevelSelection button = null;
		bool playing = levels && !LevelsController.isGameOver && !LevelsController.isLevelComplete;
		switch (word[0]) {
		case "play" when menu: menu.OnClickPlay(); break;
		case "exit" when menu: menu.OnClickExit(); break;
		case "yes" when menu: menu.OnClickYes(); break;
		case "no" when menu: menu.OnClickNo(); break;
		// Closes the quit dialog if it is shown, else the reset popup; a second close case below
		// serves the pause popup.
		case "close" when menu: menu.objectDeactive(menu.quitDialog.activeSelf ? menu.quitDialog : menu.popupResetGame); break;
		case "newgame" when menu: menu.OnClickNewGame(); break;
		case "rate" when menu: menu.OnRateUs(); break;
		case "more" when menu: menu.OnMoreGames(); break;
		case "privacy" when menu: menu.OnClickPrivacyPolicy(); break;
		// The assignment is the guard: it gives null when no button has that text and is
		// interactable, or outside level selection, and null converts to false, so such a line
		// gets the default reply.
		case "level" when (button = buttons?.FirstOrDefault(b => b.levelTxt.text == arg && b.levelButton.interactable)):
			button.loadLevel();
			break;
		case "kill" when playing:
		case "headshot" when playing:
			if (word[0] == "headshot")
				levels.levelsHeadshot++;
			levels.wavesEnemy--;
			levels.checkIsLevelComplete();
			break;
		// A wait with an unparsable number matches no case and gets the default reply.
		case "wait" when float.TryParse(arg, out seconds): break;
		case "pause" when pause: pause.buttonGamePause(); break;
		case "resume" when pause: pause.ButtonGameUnPause(); break;
		case "close" when pause: pause.buttonClose(); break;
		case "restart" when pause: pause.ButtonRestart(); break;
		case "home" when pause: pause.buttonHome(); break;
		case "scene" when pause && int.TryParse(arg, out int index): pause.buttonChangeScene(index); break;
		case "scene" when pause: pause.buttonChangeScene(arg); break;
		case "quit" when pause: pause.buttonExitGame(); break;
		case "enter" when levels:
		case "leave" when levels:
			zone.SendMessage(word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player.GetComponent<Collider>());
			break;
		case "bounce" when levels && float.TryParse(arg, out float speed):
			ball.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, -speed, 0) });
			break;
		default:
			return "not a command here: " + line;
		}
		// Running frames may load a new scene, and Build then resets the fields, so the report
		// below describes the scene after the frames.
		StandInHost.RunSeconds(seconds);
		if (menu)
			return Shown("menu", menu.quitDialog, menu.popupResetGame, menu.loading);
		if (buttons != null)
			return string.Join(" | ", buttons.Select(b => $"level {b.levelTxt.text} {(b.levelButton.interactable ? "open" : "locked")}, stars {b.star.Count(s => s.activeSelf && b.starPanel.activeSelf)}, time {b.levelTimeText.text}"));
		var ui = levels._UIController;
		return Shown($"{levels.currentLevel.mode}: time {levels.levelsTime}, stars {levels.levelsStar}, wave {levels.levelsWave + 1}, enemies {levels.wavesEnemy}, headshots {levels.levelsHeadshot}, camera {ui.gameOverPanel.transform.position}, player {(player.GetComponent<FPSPlayer>().invisible ? "invisible" : "visible")}",
			ui.levelCompletePanel, ui.gameOverPanel, pause.gameObject, pause.loading);
	}

	static string Shown(string state, params GameObject[] panels)
	{
		// Names of the active panels each follow a space; with none shown, the reply ends in
		// shown:.
		return state + "; shown:" + string.Concat(panels.Where(g => g.activeSelf).Select(g => " " + g.name));
	}
}
