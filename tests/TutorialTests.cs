/*
 * Runs TutorialController from start to finish on a scene built by hand: five steps, each opened
 * by a tap, then a bug to kill, then a wave that can be reset, then completion. After completion
 * it checks the prefs that are saved, the camera switch, the ad banner and the load of the main
 * menu. Bug makes an enemy with Enemys and a Status that has no hit sounds, and Tap releases the
 * finger for one frame and then holds it for 2.1 s. The last test checks that a TutorialStep arrow
 * swings out and back.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Scene {
	static GameObject Bug(string name, Transform parent) {
		GameObject bug = new GameObject(name);
		bug.transform.parent = parent;
		bug.AddComponent<Enemys>();
		Status status = bug.AddComponent<Status>();
		status.Hitsound = new AudioClip[0];
		status.RootBody = bug;
		return bug;
	}

	/// <summary>
	/// Releasing the finger first makes the next touch a new press, since a finger still held down
	/// opens only one step.
	/// </summary>
	static void Tap() {
		Input.touches = new Touch[0];
		PlayerLoop.Frame(1 / 30f);
		Input.touches = new Touch[1];
		Run(2.1f);
	}

	[Fact]
	public void TheTutorialShowsTheStepsThenTheBugThenTheWaveThenTheMenu() {
		GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
		GameObject ui = new GameObject("GameUI");
		ui.AddComponent<GameUI>().pausebutton = new GameObject("PauseButton");
		GameObject controller = new GameObject("Tutorial");
		// The controller stays inactive until each field is assigned, and it is switched on at
		// 204.
		controller.SetActive(false);
		TutorialController tutorial = controller.AddComponent<TutorialController>();
		tutorial.tutorialObjects = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			tutorial.tutorialObjects[i] = new GameObject("Step" + i);
			tutorial.tutorialObjects[i].SetActive(false);
		}
		tutorial.bugToKill = Bug("BugToKill", null);
		tutorial.bugToKill.SetActive(false);
		tutorial.bugWave = new GameObject("Wave");
		for (int i = 0; i < 5; i++) Bug("WaveBug", tutorial.bugWave.transform);
		tutorial.tutorialText = new GameObject("Text").AddComponent<TextMesh>();
		tutorial.continueText = new GameObject("Continue");
		tutorial.loaderCam = new GameObject("LoaderCam").AddComponent<Camera>();
		tutorial.loaderCam.enabled = false;
		tutorial.mainCam = new GameObject("MainCam").AddComponent<Camera>();
		tutorial.interfaceCam = new GameObject("InterfaceCam").AddComponent<Camera>();
		controller.SetActive(true);
		// The banner starts blocked and off, so bannerOn being true later shows the tutorial
		// turned it back on.
		MIVEFEN.Ads.InstantVideo.Instance.bannerBlocked = true;
		MIVEFEN.Ads.InstantVideo.Instance.bannerOn = false;

		PlayerLoop.Frame(1 / 30f);
		// The pause button is hidden while the tutorial runs, and the first step appears after
		// about two seconds.
		Assert.False(GameUI.instance.pausebutton.activeSelf);
		Run(2.1f);
		string[] texts = { "STAMINA", "RADAR", "Swipe", "Tap to shoot", "Tap to use grenade" };
		for (int i = 0; i < 5; i++) {
			// A finger held down past the delay opens one step only.
			if (i > 0) Tap();
			Assert.True(tutorial.tutorialObjects[i].activeSelf);
			Assert.StartsWith(texts[i], tutorial.tutorialText.text);
			// Only one step is visible at any time.
			Assert.Single(System.Array.FindAll(tutorial.tutorialObjects, step => step.activeSelf));
		}
		Tap();
		Assert.False(tutorial.tutorialObjects[4].activeSelf);
		Assert.True(tutorial.bugToKill.activeSelf);
		Assert.Equal("Kill Bug", tutorial.tutorialText.text);

		// Killing the first bug spawns the wave, and all five of its bugs are listed and counted.
		tutorial.bugToKill.GetComponent<Status>().ApplyDamage(1000, Vector3.zero);
		Run(0.1f);
		Assert.Equal(5, Listed().Length);
		Assert.Equal(5, gameManager.EnemysCount);
		for (int i = 0; i < 2; i++) EnemyList.points[i].GetComponent<Status>().ApplyDamage(1000, Vector3.zero);
		// After two kills, Reset shows "Try Again", and one frame later a fresh Wave(Clone) with
		// five bugs takes the old wave's place.
		tutorial.Reset();
		Assert.Equal("Try Again", tutorial.tutorialText.text);
		PlayerLoop.Frame(1 / 30f);
		GameObject[] wave = Listed();
		Assert.Equal(5, wave.Length);
		Assert.True(GameObject.Find("Wave(Clone)") == wave[0].transform.parent.gameObject);
		for (int i = 0; i < 5; i++) {
			Assert.NotEqual("Tutorial Complete", tutorial.tutorialText.text);
			wave[i].GetComponent<Status>().ApplyDamage(1000, Vector3.zero);
		}
		Assert.Equal("Tutorial Complete", tutorial.tutorialText.text);

		// About three seconds after completion the prefs are saved and the loader camera takes
		// over. About two seconds later the controller is gone and the banner is on, and after one
		// more second the main menu loads.
		Run(3.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("raterTime", 0));
		Assert.True(MenuController.afterTutorial);
		Assert.True(tutorial.loaderCam.enabled && !tutorial.mainCam.enabled && !tutorial.interfaceCam.enabled);
		Run(2.1f);
		Assert.Null(TutorialController.instance);
		Assert.True(MIVEFEN.Ads.InstantVideo.Instance.bannerOn);
		Run(1.1f);
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(TutorialStep.ArrowDirection.right, 1, 0)]
	[InlineData(TutorialStep.ArrowDirection.left, -1, 0)]
	[InlineData(TutorialStep.ArrowDirection.down, 0, -1)]
	public void TheArrowSwingsToItsDistanceAndBack(TutorialStep.ArrowDirection direction, int x, int y) {
		TutorialStep arrow = new GameObject("Arrow").AddComponent<TutorialStep>();
		arrow.transform.position = new Vector3(3, 3, 0);
		arrow.direction = direction;
		arrow.distanace = 1;
		arrow.speed = 0.25f;
		// At a speed of 0.25 per 1/30 s frame the arrow reaches the distance of 1 in four frames.
		// It stays there for one frame, comes back to its start and stays one frame before
		// swinging out again.
		foreach (float offset in new[] { 0.25f, 0.5f, 0.75f, 1, 1, 0.75f, 0.5f, 0.25f, 0, 0, 0.25f }) {
			PlayerLoop.Frame(1 / 30f);
			Assert.Equal(3 + offset * x, arrow.transform.position.x);
			Assert.Equal(3 + offset * y, arrow.transform.position.y);
		}
	}
}
