/*
 * Checks Status, the health, armor, scoring and grenade component, by building bare bodies on the
 * empty scene that Scene gives each test. The tests then drive frames and damage calls and read
 * back hp, armor, score, spawned clones and label text. They cover upgrade prefs changing the
 * player's stats, armor soaking damage before hp, a kill scoring once and leaving a corpse or
 * explosion that clears after three seconds, wave counting, regeneration and the grenade
 * countdown.
 */
using UnityEngine;
using Xunit;

public class StatusTests : Scene {
	/// <summary>
	/// Prefs must be set before this call, as the upgrade test does, because the zero-length frame
	/// runs the body's first-frame setup.
	/// </summary>
	static Status Body(bool player) {
		GameObject body = new GameObject("Body");
		Status status = body.AddComponent<Status>();
		status.player = player;
		status.Hpmax = status.ArmorMax = 100;
		status.Hitsound = new AudioClip[] { new AudioClip() };
		status.RootBody = status.Oldbody = body;
		status.grenadeText = new GameObject("Timer").AddComponent<TextMesh>();
		status.grenadeReadyText = new GameObject("Ready");
		PlayerLoop.Frame(0);
		return status;
	}

	/// <summary>
	/// From the same 100 caps, no upgrades give 75 hp and armor, one level of each gives 90 and two
	/// give 120. Grenade upgrades shorten the timer, and a non-player body keeps 100 hp.
	/// </summary>
	[Theory]
	[InlineData("", 75, "01:29")]
	[InlineData("Health1 Armor1 Grenade1", 90, "01:09")]
	[InlineData("Health1 Health2 Armor1 Armor2 Grenade1 Grenade2", 120, "00:29")]
	public void UpgradesSetThePlayersStats(string upgrades, int hpAndArmor, string grenadeTimer) {
		foreach (string upgrade in upgrades.Split(' ')) PlayerPrefs.SetInt(upgrade, 1);
		Status player = Body(true);
		Assert.Equal(hpAndArmor, player.Hp);
		Assert.Equal(hpAndArmor, player.Armor);
		player.ResetGrenade();
		PlayerLoop.Frame(1 / 30f);
		Assert.Equal(grenadeTimer, player.grenadeText.text);
		Assert.Equal(100, Body(false).Hp);
	}

	[Fact]
	public void ADeadBugScoresOnceAndLeavesItsPosedCorpseOrBlowsApart() {
		GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
		BugKilledTextSystem texts = new GameObject("Texts").AddComponent<BugKilledTextSystem>();
		GameObject corpse = new GameObject("Corpse");
		corpse.AddComponent<Rigidbody>();
		new GameObject("Leg").transform.parent = corpse.transform;
		GameObject explosion = new GameObject("Explosion");
		// Each death may leave either a corpse or an explosion, so twenty deaths let the test go
		// through both branches.
		for (int i = 1; i <= 20; i++) {
			Status bug = Body(false);
			bug.Score = 10;
			bug.deadBugText = new GameObject("Text");
			bug.Deadbody = corpse;
			bug.DeadbodyExplosion = explosion;
			bug.transform.position = new Vector3(i, 0, 0);
			bug.transform.localScale = new Vector3(2, 2, 2);
			GameObject leg = new GameObject("Leg");
			leg.transform.parent = bug.transform;
			leg.transform.localPosition = new Vector3(1, 0, 0);
			bug.Armor = 10;
			// Armor 10 soaks 10 of the 25 damage and goes to -15, and the other 15 take hp from
			// 100 to 85.
			bug.ApplyDamage(25, new Vector3(0, 0, 7));
			Assert.Equal(-15, bug.Armor);
			Assert.Equal(85, bug.Hp);
			Assert.Equal(0.2f, bug.audio.volume);
			Assert.True(bug.audio.isPlaying);

			// This hit takes hp from 85 to -15 and kills the bug; the zero-direction hit after it
			// must change neither hp nor score, so the score stays at 10 per kill.
			bug.ApplyDamage(100, new Vector3(0, 0, 7));
			bug.ApplyDamage(100, Vector3.zero);
			Assert.Equal(-15, bug.Hp);
			Assert.Equal(10 * i, gameManager.Score);
			Assert.True(texts.transform.Find("Text(Clone)"));
			GameObject dead = GameObject.Find("Corpse(Clone)");
			if (dead) {
				Assert.Equal(i + 1, dead.transform.Find("Leg").position.x);
				// The corpse keeps the bug's scale of 2 and takes the hit's z of 7 as its
				// velocity.
				Assert.Equal(2, dead.transform.localScale.x);
				Assert.Equal(7, dead.rigidbody.velocity.z);
			} else {
				Assert.True(GameObject.Find("Explosion(Clone)"));
			}
			PlayerLoop.Frame(1 / 30f);
			Assert.True(bug == null);
			// Corpse, explosion and kill text are all gone after about three seconds.
			Run(3.1f);
			Assert.False(GameObject.Find("Corpse(Clone)") || GameObject.Find("Explosion(Clone)") || texts.transform.Find("Text(Clone)"));
		}
	}

	[Fact]
	public void KillsCountOnceInTheWaveAndThePlayersDeathNotAtAll() {
		Level level = Level.Build(2, 2);
		level.waveManager.gameObject.SetActive(true);
		// Waiting lets the wave spawn its bugs into EnemyList.
		Run(3.1f);
		GameObject[] bugs = Listed();
		// Ten player deaths must not add score or end the wave.
		for (int i = 0; i < 10; i++) Body(true).ApplyDamage(1000, Vector3.zero);
		int score = bugs[0].GetComponent<Status>().Score;
		bugs[0].GetComponent<Status>().ApplyDamage(1000, Vector3.zero);
		Run(1.1f);
		// One bug is still alive, so the wave panel stays hidden.
		Assert.False(level.waveManager.wavep.activeSelf);
		Assert.Equal(score, level.gameManager.Score);
		// LifeTime kills, and the kill is counted once, when the body is destroyed.
		bugs[1].GetComponent<Status>().LifeTime = 2;
		Run(2.1f);
		Assert.True(level.waveManager.wavep.activeSelf);
		Assert.True(bugs[1] == null);
	}

	[Fact]
	public void RegenerationAddsHpEachSecondUpToTheCapAndNeverToTheDead() {
		Status bug = Body(false);
		bug.Hpregen = 5;
		bug.Hp = 50;
		// Regen adds 5 once per second, so 50 becomes 55 after 1.05 s, and it stops at Hpmax 100.
		Run(1.05f);
		Assert.Equal(55, bug.Hp);
		Run(10);
		Assert.Equal(100, bug.Hp);
		bug.Hp = 20;
		bug.RestoreHP();
		Assert.Equal(100, bug.Hp);
		// At 0 hp the body counts as dead and gets no regen.
		bug.Hp = 0;
		Run(1.1f);
		Assert.Equal(0, bug.Hp);
	}

	[Fact]
	public void TheGrenadeTimerCountsDownThenTheReadyLabelIsBack() {
		Status player = Body(true);
		player.ResetGrenade();
		Assert.False(player.grenadeReadyText.activeSelf);
		Assert.True(player.grenadeText.gameObject.activeSelf);
		Run(15);
		// Run's float step can give one frame more or less, so either reading is accepted.
		Assert.Contains(player.grenadeText.text, new[] { "01:14", "01:15" });
		Run(75.1f);
		Assert.True(player.grenadeReady);
		Assert.True(player.grenadeReadyText.activeSelf);
		Assert.False(player.grenadeText.gameObject.activeSelf);
	}
}
