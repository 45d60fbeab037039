// The start: plays one level of two waves on the engine stand-in and prints what it saw.
using System;
using UnityEngine;

static class Program {
	static int Main() {
		Global.currLv = 1;
		Level level = Level.Build(2, 4, 6);
		if (!level.Play(30 * 600)) {
			Console.WriteLine("The level did not end in 10 minutes of play.");
			return 1;
		}
		Console.WriteLine("Score: " + level.gameManager.Score + " (the killed bugs' Score values add up to " + level.killedScore + ")");
		Console.WriteLine("Saved Level: " + PlayerPrefs.GetInt("Level", 1));
		Console.WriteLine("Map level: " + level.map.level);
		return 0;
	}
}
