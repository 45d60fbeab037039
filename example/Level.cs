// The host's part for one level: builds the level's objects as the scene would, then plays it as
// the player would. The tests build their levels here too.
using System;
using UnityEngine;

public class Level {
	public GameManager gameManager;
	public WaveManager waveManager;
	public MapController map;
	public GameObject[] bugPrefabs;
	public int killedScore;

	static GameObject Bug(string name, int hp, int score) {
		GameObject bug = new GameObject(name);
		bug.transform.position = new Vector3(0, -100, 0);
		bug.AddComponent<Enemys>();
		bug.AddComponent<CharacterMotor>().movement.maxForwardSpeed = 5;
		Status status = bug.AddComponent<Status>();
		status.Hpmax = hp;
		status.Score = score;
		status.Hitsound = new AudioClip[] { new AudioClip() };
		status.RootBody = status.Oldbody = bug;
		return bug;
	}

	static GameObject Hidden(string name) {
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}

	/// <summary>
	/// The WaveManager's object is left inactive, wired: its Awake runs when it is activated.
	/// Spawner i stands at x = 20 i, 10 above the terrain.
	/// </summary>
	public static Level Build(int spawners, params int[] waves) {
		Level level = new Level();
		new GameObject("Terrain").AddComponent<Terrain>();
		level.bugPrefabs = new GameObject[] { Bug("Medium", 50, 10), Bug("Hull", 100, 20), Bug("Big", 200, 50) };

		level.gameManager = new GameObject("GameManager").AddComponent<GameManager>();
		GameObject ui = new GameObject("GameUI");
		GameObject pauseButton = new GameObject("PauseButton");
		pauseButton.transform.parent = ui.transform;
		ui.AddComponent<GameUI>().pausebutton = pauseButton;

		level.map = Hidden("Map").AddComponent<MapController>();
		level.map.levelMarkers = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			level.map.levelMarkers[i] = new GameObject("Level" + (i + 1));
			level.map.levelMarkers[i].transform.parent = level.map.transform;
		}

		WaveManager waveManager = level.waveManager = Hidden("WaveManager").AddComponent<WaveManager>();
		waveManager.NumEenemyWave = waves;
		waveManager.spawnerList = new Spawner[spawners];
		for (int i = 0; i < spawners; i++) {
			GameObject point = new GameObject("Spawner" + i);
			point.transform.position = new Vector3(i * 20, 10, 30);
			Spawner spawner = point.AddComponent<Spawner>();
			spawner.ObjectSpawnMedium = level.bugPrefabs[0];
			spawner.ObjectSpawnHull = level.bugPrefabs[1];
			spawner.ObjectSpawnBig = level.bugPrefabs[2];
			spawner.ParticleSpawn = new GameObject("SpawnParticle");
			spawner.SpawnAreaSize = 5;
			spawner.waveManager = waveManager;
			waveManager.spawnerList[i] = spawner;
		}
		waveManager.wavep = Hidden("WavePopup");
		waveManager.map = level.map.gameObject;
		waveManager.pausebutt = pauseButton;
		waveManager.flashObject = new GameObject("Flash");
		waveManager.completeWindow = Hidden("CompleteWindow");
		waveManager.gameManager = level.gameManager;
		return level;
	}

	/// <summary>
	/// Runs frames at 1/30 s, hits the bugs on the radar, presses NextWave when the wave popup
	/// shows, and stops when the map or the complete window shows: false when neither did in time.
	/// </summary>
	public bool Play(int maxFrames) {
		waveManager.gameObject.SetActive(true);
		for (int frame = 0; frame < maxFrames; frame++) {
			// Bugs that were on the radar before the frame have had their Start.
			GameObject[] listed = (GameObject[])EnemyList.points.Clone();
			PlayerLoop.Frame(1 / 30f);
			foreach (GameObject bug in listed) {
				Status status = bug ? bug.GetComponent<Status>() : null;
				if (status == null || status.Hp <= 0) continue;
				status.ApplyDamage(25, bug.transform.forward);
				if (status.Hp <= 0) killedScore += status.Score;
			}
			if (waveManager.wavep.activeSelf) {
				Console.WriteLine("Wave " + gameManager.Wave + " completed, score " + gameManager.Score);
				waveManager.NextWave();
			}
			if (map.gameObject.activeSelf || waveManager.completeWindow.activeSelf) {
				Console.WriteLine("Wave " + gameManager.Wave + " completed, score " + gameManager.Score);
				return true;
			}
		}
		return false;
	}
}
