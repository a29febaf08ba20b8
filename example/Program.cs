// Plays the "Game" scene from typed commands, one a line, printing the state after each; see the README.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Run and Print share this scene, and its fields refer to whatever the latest load built.
	/// </summary>
	static GameScene _scene;

	public static void Main()
	{
		bool quit = false;
		// Application.Quit raises this event, which the game reaches on Escape. After that no
		// state is printed and the loop stops.
		Application.quitting += () => quit = true;
		_scene = new GameScene();
		// LoadLevel builds the scene and sends OnEnable. The frame that follows runs Start, so the
		// first printed state is already set up.
		Application.LoadLevel("Game");
		Engine.Frame(GameScene.FRAME);
		Print();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			// Blank or all-space lines become an empty array, which falls to the help text. That
			// returns false, so nothing is printed.
			if (Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) && !quit)
				Print();
		}
	}

	static float Number(string[] words)
	{
		// The invariant culture makes "3.7" parse the same way in every locale. A missing argument
		// throws, which ends the program.
		return float.Parse(words[1], CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A tap or physics event, then one frame; "wait S" runs S seconds of frames.
	/// </summary>
	static bool Run(string[] words)
	{
		// By default no key is pressed during the frame that follows the command.
		KeyCode[] keys = new KeyCode[0];
		switch (words.Length == 0 ? "" : words[0])
		{
			case "wait":
				// Wait runs its own frames and returns before the single frame at the end of Run.
				GameScene.Wait(Number(words));
				return true;
			case "done": _scene.Controller.OnButtonSelectDirectionDone(); break;
			case "ok": _scene.Controller.OnOkSelectForce(); break;
			case "hit": _scene.Hit(Number(words)); break;
			// The cast truncates, so "coin 1.9" touches coin 1; an index above 2 throws.
			case "coin": _scene.Touch(_scene.LevelCoins[(int)Number(words)]); break;
			case "star": _scene.Touch(_scene.LevelPickupStars[(int)Number(words)]); break;
			case "land": _scene.Land(); break;
			case "store":
				foreach (CharacterSelectButton button in _scene.StoreButtons)
					button.gameObject.SetActive(true);
				break;
			// A name that is not in RagdollNames gives index -1, and indexing with it throws.
			case "buy": _scene.StoreButtons[Array.IndexOf(GameScene.RagdollNames, words[1])].OnClick(); break;
			case "levels":
				foreach (StarsOnLevelButton button in _scene.LevelButtons)
					button.gameObject.SetActive(true);
				break;
			// The method name is built from the argument, so "level 2" calls OnButtonLevel2.
			case "level": typeof(GameController).GetMethod("OnButtonLevel" + words[1]).Invoke(_scene.Controller, null); break;
			case "restart": _scene.Controller.OnButtonRestart(); break;
			case "escape": keys = new[] { KeyCode.Escape }; break;
			case "z": keys = new[] { KeyCode.Z }; break;
			default:
				Console.WriteLine("commands: wait S, done, ok, hit SPEED, coin I, star I, land, store, buy NAME, levels, level N, restart, escape, z");
				return false;
		}
		Engine.Frame(GameScene.FRAME, keys);
		return true;
	}

	static void Print()
	{
		GameScene s = _scene;
		Color color = s.ForceBarImage.color;
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"[{0}] arrow {1:0.#} | force bar {2:0.###} colour ({3:0.##}, {4:0.##}, {5:0.##}) | {6} | coins {7} | stars {8} | coin total {9} | ragdoll {10}",
			string.Join(" ", s.Panels.Where(p => p.activeSelf).Select(p => p.name == "GameOver" ? "GameOver " + s.CoinsTotal.text : p.name)),
			s.Arrow.eulerAngles.y, s.ForceBar.localScale.x, color.r, color.g, color.b, s.Score.text, s.Coins.text, s.Stars.text,
			GameModel.Coins.GetInt(), GameScene.RagdollNames[GameModel.RagdollNumber.GetInt()]));
		if (s.StoreButtons[0].gameObject.activeSelf)
		{
			string[] states = { "Buy", "Select", "Selected" };
			// States are named in the order StoreStates holds them, and the price is added only
			// while its text object is active.
			Console.WriteLine("  store: " + string.Join(", ", Enumerable.Range(0, 5).Select(i => GameScene.RagdollNames[i] + " "
				+ states[Array.FindIndex(s.StoreStates[i], o => o.activeSelf)] + (s.Prices[i].gameObject.activeSelf ? " " + s.Prices[i].text : ""))));
		}
		if (s.LevelButtons[0].gameObject.activeSelf)
		{
			Console.WriteLine("  levels: " + string.Join(", ", Enumerable.Range(0, 4).Select(i => "Level" + i + " "
				+ s.LevelStars[i].Count(star => star.sprite == s.StarOn) + " stars")));
		}
	}
}
