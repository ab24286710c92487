// The host's part, which the Unity engine plays in the game: it builds each scene's objects as the
// scene file would, runs the frames, and turns typed commands, one a line, into the clicks and
// events that a player would cause. It prints the active scene's state after each command.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Example
{
	public static MainUIController menu;
	public static LevelSelection[] buttons;
	public static LevelsController levels;
	public static Popup pause;
	public static UnityDataConnector conn;
	static FPSPlayer player;
	static GameObject zone, ball;

	static Example()
	{
		SceneManager.sceneNames = new[] { "MainMenu", "LevelSelection", "Gameplay" };
		SceneManager.sceneLoaded += Build;
	}

	static void Main()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Console.WriteLine(Start());
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Command(line));
	}

	public static string Start()
	{
		SceneManager.LoadScene(0);
		StandInHost.RunSeconds(0.02f);
		return State();
	}

	static GameObject Hidden(string name)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static T Add<T>(string name) where T : Component, new() { return Hidden(name).AddComponent<T>(); }

	static GameObject Point(string name, float x, float y, float z)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Waves(Level level, float x, int headShots, params int[] enemies)
	{
		level.headShotCount = headShots;
		level.playerStartPosition = Point(level.name + "Start", x, 0, 0).transform;
		level.levelsWave = enemies.Select(n => new Level.Wave { waveParent = Hidden("Wave"), levelsEnemy = n }).ToArray();
		return level.gameObject;
	}

	static void Build(Scene scene)
	{
		menu = null;
		buttons = null;
		levels = null;
		pause = null;
		if (scene.name == "MainMenu") {
			menu = Add<MainUIController>("MainUIController");
			menu.loading = Add<Loading>("Loading").gameObject;
			menu.quitDialog = Hidden("QuitDialog");
			menu.popupResetGame = Add<Popup>("PopupResetGame").gameObject;
			menu.gameObject.SetActive(true);
		} else if (scene.name == "LevelSelection") {
			buttons = new LevelSelection[2];
			for (int i = 0; i < buttons.Length; i++) {
				var b = buttons[i] = Add<LevelSelection>("Level" + (i + 1));
				b.gameObject.AddComponent<Button>();
				b.levelNo = i;
				b.levelTxt = Add<Text>("Number");
				b.levelLock = Hidden("Lock");
				b.starPanel = Hidden("Stars");
				b.star = new[] { Hidden("Star1"), Hidden("Star2"), Hidden("Star3") };
				b.levelTimeText = Add<Text>("Time");
				b.gameObject.SetActive(true);
			}
		} else {
			player = Add<FPSPlayer>("Player");
			player.gameObject.tag = "Player";
			player.gameObject.AddComponent<Collider>();
			levels = Add<LevelsController>("LevelsController");
			levels.ourPlayer = player.gameObject;
			levels.player = player.gameObject.AddComponent<PlayerWeapons>();
			var trial = Add<LevelTimeTrial>("Level1");
			trial.levelsTime = 30;
			trial.timeFor3Star = 20;
			trial.timeFor2Star = 10;
			var free = Add<LevelFreeTime>("Level2");
			free.timeFor3Star = 10;
			free.timeFor2Star = 20;
			levels.levels = new[] { Waves(trial, 5, 1, 2, 1), Waves(free, 10, 0, 2) };
			var ui = levels._UIController = Add<UIController>("UIController");
			ui.levelCompletePanel = Hidden("LevelCompletePanel");
			var camera = Add<GameoverCameraAnim>("GameOverPanel");
			ui.gameOverPanel = camera.gameObject;
			foreach (var field in new (string, object)[] { ("startPoint", Point("CameraStart", 0, 10, -10)), ("endPoint", Point("CameraEnd", 0, 2, -4)), ("Speed", 0.2f), ("lookAtObject", player.transform) })
				typeof(GameoverCameraAnim).GetField(field.Item1, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(camera, field.Item2);
			zone = Add<InvisiblePlayer>("HidingZone").gameObject;
			var counter = Add<BounceCounter>("Ball");
			ball = counter.gameObject;
			counter.conn = conn = ball.AddComponent<UnityDataConnector>();
			pause = Add<Popup>("PausePopup");
			pause.loading = Add<Loading>("Loading").gameObject;
			foreach (var g in new[] { player.gameObject, levels.gameObject, ui.gameObject, zone, ball })
				g.SetActive(true);
		}
	}

	public static string Command(string line)
	{
		var word = line.Trim().Split(' ', 2);
		string arg = word.Length > 1 ? word[1] : "";
		float seconds = 0.02f;
		LevelSelection button = null;
		bool playing = levels && !LevelsController.isGameOver && !LevelsController.isLevelComplete;
		switch (word[0]) {
		case "play" when menu: menu.OnClickPlay(); break;
		case "exit" when menu: menu.OnClickExit(); break;
		case "yes" when menu && menu.quitDialog.activeSelf: menu.OnClickYes(); break;
		case "no" when menu && menu.quitDialog.activeSelf: menu.OnClickNo(); break;
		case "close" when menu: menu.objectDeactive(menu.quitDialog.activeSelf ? menu.quitDialog : menu.popupResetGame); break;
		case "newgame" when menu: menu.OnClickNewGame(); break;
		case "rate" when menu: menu.OnRateUs(); break;
		case "more" when menu: menu.OnMoreGames(); break;
		case "privacy" when menu: menu.OnClickPrivacyPolicy(); break;
		case "level" when buttons != null && (button = buttons.FirstOrDefault(b => b.levelTxt.text == arg)):
			if (!button.levelButton.interactable)
				return "level " + arg + " is locked: its button takes no click";
			button.loadLevel();
			break;
		case "kill" when playing:
		case "headshot" when playing:
			if (word[0] == "headshot")
				LevelsController.instence.levelsHeadshot++;
			LevelsController.instence.wavesEnemy--;
			LevelsController.instence.checkIsLevelComplete();
			break;
		case "wait" when float.TryParse(arg, out seconds): break;
		case "pause" when pause: pause.buttonGamePause(); break;
		case "resume" when pause: pause.ButtonGameUnPause(); break;
		case "close" when pause: pause.buttonClose(); break;
		case "restart" when pause: pause.ButtonRestart(); break;
		case "home" when pause: pause.buttonHome(); break;
		case "scene" when pause && int.TryParse(arg, out int index): pause.buttonChangeScene(index); break;
		case "scene" when pause && arg != "": pause.buttonChangeScene(arg); break;
		case "quit" when pause: pause.buttonExitGame(); break;
		case "enter" when levels: zone.SendMessage("OnTriggerEnter", player.GetComponent<Collider>()); break;
		case "leave" when levels: zone.SendMessage("OnTriggerExit", player.GetComponent<Collider>()); break;
		case "bounce" when levels && float.TryParse(arg, out float speed):
			ball.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, -speed, 0) });
			break;
		default:
			return "not a command here: " + line;
		}
		StandInHost.RunSeconds(seconds);
		return State();
	}

	static string On(GameObject g) { return g.activeSelf ? "shown" : "hidden"; }

	public static string State()
	{
		if (menu)
			return $"menu: quit dialog {On(menu.quitDialog)}, reset popup {On(menu.popupResetGame)}, loading {On(menu.loading)}";
		if (buttons != null)
			return string.Join(" | ", buttons.Select(b => $"level {b.levelTxt.text} {(b.levelLock.activeSelf ? "locked" : "open")}, stars {(b.starPanel.activeSelf ? b.star.Count(s => s.activeSelf) : 0)}, time {b.levelTimeText.text}"));
		var ui = levels._UIController;
		return $"level {PrefsManager.getCurrentLevel() + 1} {levels.currentLevel.mode}: time {levels.levelsTime}, stars {levels.levelsStar}, wave {levels.levelsWave + 1}, enemies {levels.wavesEnemy}, headshots {levels.levelsHeadshot}"
			+ (LevelsController.isLevelComplete ? ", complete" : "") + (LevelsController.isGameOver ? ", game over" : "")
			+ $"; complete panel {On(ui.levelCompletePanel)}, game-over panel {On(ui.gameOverPanel)}, camera {ui.gameOverPanel.transform.position}, pause {On(pause.gameObject)}, loading {On(pause.loading)}; player {(player.invisible ? "invisible" : "visible")}";
	}
}
