/*
 * Plays levels made by Level.Build and checks the wave manager and the spawners: a full two-wave
 * run and the progress it saves, the opening burst and the cap, the pause at a wave's end, the
 * last level's complete window, endless mode's rising difficulty, and spawner placement, slots and
 * bug kinds. Run, Listed and KillListed come from the Scene base class.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene {
	[Fact]
	public void PlayingALevelSavesTheNextAndShowsItOnTheMap() {
		// The asserts expect the current level to be 1: finishing saves 2, moves the map to 2 and
		// records 1 as the previous level.
		Level level = Level.Build(2, 4, 6);
		Assert.True(level.Play(30 * 600));
		Assert.Equal(2, level.gameManager.Wave);
		// Each killed bug's Score reaches the GameManager, so the host's tally and the game's
		// score agree.
		Assert.Equal(level.killedScore, level.gameManager.Score);
		Assert.Equal(2, PlayerPrefs.GetInt("Level", 1));
		Assert.Equal(2, level.map.level);
		// Markers show up to the map level: index 1 (level 2) is on, index 2 (level 3) is off.
		Assert.True(level.map.levelMarkers[1].activeSelf);
		Assert.False(level.map.levelMarkers[2].activeSelf);
		Assert.False(GameUI.instance.gameObject.activeSelf);
		Assert.False(level.waveManager.flashObject.activeSelf);
		Assert.Equal(1, Global.previousLevel);
	}

	[Fact]
	public void TheBurstAndTheSpawningKeepToTheWaveAndTheCap() {
		// Four spawners but a wave of 3: the burst puts one bug by each of the first three
		// spawners, within the spawn area of 5 around x = 20 i.
		Level level = Level.Build(4, 3);
		level.waveManager.gameObject.SetActive(true);
		Run(3.1f);
		GameObject[] burst = Listed();
		Assert.Equal(3, burst.Length);
		for (int i = 0; i < 3; i++) Assert.InRange(burst[i].transform.position.x, i * 20 - 5, i * 20 + 5);

		// A fresh scene: a wave of 12 on two spawners still has at most 5 bugs listed after 20 s.
		PlayerLoop.Clear();
		level = Level.Build(2, 12);
		level.waveManager.gameObject.SetActive(true);
		Run(20);
		Assert.Equal(5, Listed().Length);
	}

	[Fact]
	public void AWaveEndPausesUntilNextWaveAndALevelIsNeverLowered() {
		// A saved level above the current one must survive the win.
		PlayerPrefs.SetInt("Level", 5);
		Level level = Level.Build(1, 1, 2);
		level.waveManager.gameObject.SetActive(true);
		Run(3.1f);
		KillListed();
		Run(1.1f);
		// The wave popup freezes time at scale 0 and hides the pause button until NextWave.
		Assert.Equal(0, Time.timeScale);
		Assert.True(level.waveManager.wavep.activeSelf);
		Assert.False(GameUI.instance.pausebutton.activeSelf);

		// NextWave restores the time scale, moves to wave 2 and sets that wave's count of 2
		// enemies.
		level.waveManager.NextWave();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, level.gameManager.Wave);
		Assert.Equal(2, level.gameManager.EnemysCount);
		Assert.True(level.Play(30 * 60));
		// The win would save 2, lower than the 5 already saved, so 5 stays.
		Assert.Equal(5, PlayerPrefs.GetInt("Level", 1));
	}

	[Fact]
	public void FinishingLevelTenShowsTheCompleteWindowThenTheMainMenu() {
		// Level 10, with twelve waves of one bug each: the last level shows the complete window
		// instead of the map, and saves 11.
		Global.currLv = 10;
		Level level = Level.Build(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
		Assert.True(level.Play(30 * 120));
		Assert.True(level.waveManager.completeWindow.activeSelf);
		Assert.False(level.map.gameObject.activeSelf);
		Assert.Equal(11, PlayerPrefs.GetInt("Level", 1));

		// With the banner blocked, bannerOn can only turn true if NormalModeComplete unblocks it
		// first.
		MIVEFEN.Ads.InstantVideo.Instance.bannerBlocked = true;
		level.waveManager.NormalModeComplete();
		Assert.False(level.waveManager.completeWindow.activeSelf);
		Assert.True(MenuController.weaponLayout);
		Assert.True(MIVEFEN.Ads.InstantVideo.Instance.bannerOn);
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		// Loading the main menu destroys the root objects at the end of the frame, so the
		// GameManager equals null afterwards.
		PlayerLoop.Frame(1 / 30f);
		Assert.True(level.gameManager == null);
	}

	[Fact]
	public void EndlessModeHasNoWaveEndAndGetsHarderEvery25Seconds() {
		Level level = Level.Build(2, 1);
		// In endless mode difficulty starts at 1 and rises by 1 every 25 s: 24.9 s gives 1, 25.1 s
		// gives 2, 50.1 s gives 3.
		level.waveManager.loopSpawn = true;
		level.waveManager.gameObject.SetActive(true);
		Run(24.9f);
		Assert.Equal(1, level.waveManager.difficultLevel);
		Run(0.2f);
		Assert.Equal(2, level.waveManager.difficultLevel);
		Run(25);
		Assert.Equal(3, level.waveManager.difficultLevel);

		KillListed();
		Run(3.5f);
		// No wave popup shows even after every bug is killed.
		Assert.False(level.waveManager.wavep.activeSelf);
		// A bug spawned at difficulty 3 runs at 9, while the prefab keeps its 5: the speed is set
		// on the copy only.
		Assert.Equal(9, Listed()[0].GetComponent<CharacterMotor>().movement.maxForwardSpeed);
		Assert.Equal(5, level.bugPrefabs[0].GetComponent<CharacterMotor>().movement.maxForwardSpeed);
	}

	[Fact]
	public void ASpawnerPutsAnAttackerOnTheTerrainAndOnTheRadar() {
		Level level = Level.Build(1, 40);
		Spawner spawner = level.waveManager.spawnerList[0];
		spawner.gameObject.AddComponent<MeshRenderer>();
		// A 100 s lead-in keeps the wave from spawning by itself, so Spawn is called by hand.
		level.waveManager.timeBeforeStartWave = 100;
		level.waveManager.gameObject.SetActive(true);
		PlayerLoop.Frame(1 / 30f);
		// The spawner hides its own renderer on the first frame.
		Assert.False(spawner.renderer.enabled);

		Assert.True(spawner.Spawn());
		// A second Spawn straight away fails; after 3.1 s another succeeds, as SpawnerRules shows.
		Assert.False(spawner.Spawn());
		// The bug lands on the terrain at y 0, within 5 of the spawner's x 0 and z 30.
		Vector3 position = EnemyList.points[0].transform.position;
		Assert.Equal(0, position.y);
		Assert.InRange(position.x, -5, 5);
		Assert.InRange(position.z, 25, 35);
		Assert.Equal(Enemys.AItype.Attacker, EnemyList.points[0].GetComponent<Enemys>().AItypes);
		// One of 40 spawned leaves 39.
		Assert.Equal(39, level.waveManager.EnemyLeft());
		Assert.True(GameObject.Find("SpawnParticle(Clone)"));
		Run(3.1f);
		// The copy of the spawn particle is gone after 3.1 s.
		Assert.False(GameObject.Find("SpawnParticle(Clone)"));
	}

	[Fact]
	public void SpawnerRules() {
		Level level = Level.Build(1, 40);
		Spawner spawner = level.waveManager.spawnerList[0];
		level.waveManager.timeBeforeStartWave = 100;
		level.waveManager.gameObject.SetActive(true);
		PlayerLoop.Frame(1 / 30f);
		spawner.Spawn();
		Run(3.1f);
		spawner.Spawn();
		KillListed();
		Run(3.1f);
		// The first free slot is taken again.
		spawner.Spawn();
		// Killing both bugs freed slots 0 and 1, and the new bug takes slot 0.
		Assert.True(EnemyList.points[0]);
		Assert.False(EnemyList.points[1]);

		// A disabled spawner refuses every Spawn.
		spawner.Enabled = false;
		Run(3.1f);
		Assert.False(spawner.Spawn());
		Assert.False(spawner.Spawn());
		Assert.Single(Listed());

		// With no terrain the point is used as it is.
		Object.FindObjectOfType<Terrain>().gameObject.SetActive(false);
		spawner.Enabled = true;
		Run(3.1f);
		spawner.Spawn();
		// With no active terrain the ray hits nothing and the bug keeps the spawner's height of
		// 10.
		Assert.Equal(10, EnemyList.points[1].transform.position.y);
	}

	/// <summary>
	/// 400 spawns per difficulty: about 300 Mediums, three in four, at difficulty 1, and about 120,
	/// three in ten, at 10, give or take 45.
	/// </summary>
	[Theory]
	[InlineData(1, 300)]
	[InlineData(10, 120)]
	public void TheDifficultyPicksTheKindOfBug(int difficulty, int medium) {
		Level level = Level.Build(1, 400);
		level.waveManager.gameObject.SetActive(true);
		level.waveManager.difficultLevel = difficulty;
		int count = 0;
		for (int i = 0; i < 400; i++) {
			level.waveManager.spawnerList[0].CreateMonster(new RaycastHit());
			count += GameObject.Find("Medium(Clone)") ? 1 : 0;
			// Each Medium copy is destroyed so that Find sees only the next one; Frame(0) applies
			// the destroy without moving time on.
			Object.Destroy(GameObject.Find("Medium(Clone)"));
			PlayerLoop.Frame(0);
		}
		Assert.InRange(count, medium - 45, medium + 45);
	}
}
