/*
 * Runs the game without a window, driven by standard input. It reads the --data and --seed
 * options, registers the scenes and loads the title. Each typed line then becomes held keys and a
 * number of simulated frames. This repeats until quit, the end of input, or Host.Quitted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: registers the scene builders, loads "TitleScene" and runs frames on the commands
/// typed on standard input (see README.md).
/// </summary>
public static class Program {
	public static int Main(string[] args) {
		// The i + 1 bound ignores a flag given last with no value, and int.Parse throws on a seed
		// that is not a number.
		for (int i = 0; i + 1 < args.Length; i++) {
			if (args[i] == "--data") Host.DataPath = args[++i];
			else if (args[i] == "--seed") Host.Seed = int.Parse(args[++i]);
		}
		Scenes.Register();
		Host.LoadScene(Scenes.Title);
		string line;
		while (!Host.Quitted && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			switch (words[0]) {
				case "quit": return 0;
				case "state": PrintState(); break;
				case "wait": Run(new KeyCode[0], words.Length > 1 ? int.Parse(words[1]) : 1, false); break;
				case "pad": Host.SetPad(words.Length > 1 && words[1] == "on"); Run(new KeyCode[0], 1, false); break;
				default:
					List<KeyCode> keys = new List<KeyCode>();
					int frames = 1;
					foreach (string w in words) {
						// A bare number sets the frame count, so "Space 5" holds Space for five
						// frames; if several numbers are typed, the last one wins.
						if (int.TryParse(w, out int n)) frames = n;
						else if (Enum.TryParse(w, true, out KeyCode k)) keys.Add(k);
						else Console.Error.WriteLine("unknown key: " + w);
					}
					Run(keys.ToArray(), frames, true);
					break;
			}
		}
		return 0;
	}

	static void Run(KeyCode[] keys, int frames, bool release) {
		Host.Hold(keys);
		for (int i = 0; i < frames && !Host.Quitted; i++) Host.Step();
		Host.Hold();
		// Key commands step one more frame after the keys are released, so the release is
		// processed before the next command; wait and pad skip this step.
		if (release && !Host.Quitted) Host.Step();
	}

	static void PrintState() {
		GameObject pl = GameObject.FindGameObjectWithTag(NameTag.Player);
		string pos = pl == null ? "-" : $"{pl.transform.position.x:F2},{pl.transform.position.y:F2}";
		Console.WriteLine($"state {GameInfo.State} stage {GameInfo.StageNum} area {GameInfo.AreaNum} control {GameInfo.ControlTgt} player {pos}");
	}
}
