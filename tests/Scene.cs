using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with no prefs.</summary>
public abstract class Scene {
	protected Scene() {
		PlayerLoop.Clear();
		PlayerPrefs.DeleteAll();
		System.Array.Clear(EnemyList.points, 0, EnemyList.points.Length);
		Global.currLv = 1;
		Input.touches = new Touch[0];
	}

	protected static void Run(float seconds) {
		for (float t = 0; t < seconds; t += 1 / 30f) PlayerLoop.Frame(1 / 30f);
	}

	protected static GameObject[] Listed() {
		return System.Array.FindAll(EnemyList.points, bug => bug);
	}

	protected static void KillListed() {
		foreach (GameObject bug in Listed()) bug.GetComponent<Status>().ApplyDamage(1000, Vector3.zero);
	}
}
