/*
 * Runs the tutorial as three states. ShowInterface shows each tutorialObjects entry with a caption
 * and advances on a tap after tapeDelay. KillBug activates one bug and waits until it is
 * destroyed. KillWave spawns a wave and counts the kills Status reports through BugKilled. After
 * five kills it saves the tutorial flag and loads the main menu, and Reset rebuilds the wave for
 * another try.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour {

	public GameObject[] tutorialObjects;
	public GameObject bugToKill;
	public GameObject bugWave;
	public TextMesh tutorialText;
	public GameObject continueText;
	int index = -1;
	public float tapeDelay = 2;
	public TutorialState state;

	float time;
	int waveBugKilled = 0;
	GameObject currentWave;

	bool tapped = false;

	public Camera loaderCam;
	public Camera mainCam;
	public Camera interfaceCam;

	public enum TutorialState {
		ShowInterface,
		KillBug,
		KillWave
	};

	public static TutorialController instance;

	void Awake() {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		GameUI.instance.pausebutton.SetActive(false);

		time = tapeDelay;
	}
	
	// Update is called once per frame
	void Update () {

		if(state == TutorialState.ShowInterface) {
			if(time <= 0) {
				continueText.SetActive(true);
			}

			// tapped makes one touch advance one step. All fingers must lift before the next tap
			// counts, and each step waits tapeDelay first.
			if(time <= 0 && (index == -1 || Input.touches.Length > 0 && tapped == false)) {
				tapped = true;
				NewStep();
			} else if(Input.touches.Length == 0) {
				tapped = false;
			}

			time -= Time.deltaTime;
		} else if(state == TutorialState.KillBug) {
			// The single bug's death is not counted by BugKilled, because the state is still
			// KillBug when Status reports it.
			if(bugToKill == null) {
				KillWave();
			}
		}

	}

	public void NewStep() {
		if(index >= 0 && index < tutorialObjects.Length) {
			tutorialObjects[index].SetActive(false);
		}
		index++;

		if(index >= tutorialObjects.Length) {
			KillBug();
			return;
		}

		tutorialObjects[index].SetActive(true);
		continueText.SetActive(false);

		// Only the first five steps have captions; any later step keeps the previous caption.
		if(index == 0) {
			tutorialText.text = "STAMINA: if you waste it,\nyou will lose";
		} else if(index == 1) {
			tutorialText.text = "RADAR: it shows\nyour enemies";
		} else if(index == 2) {
			tutorialText.text = "Swipe to look around";
		} else if(index == 3) {
			tutorialText.text = "Tap to shoot,\nhold to autofire";
		} else if(index == 4) {
			tutorialText.text = "Tap to use grenade";
		}

		time = tapeDelay;
	}

	void KillBug() {
		state = TutorialState.KillBug;
		bugToKill.SetActive(true);
		tutorialText.text = "Kill Bug";
		continueText.SetActive(false);
	}

	void KillWave() {
		state = TutorialState.KillWave;
		tutorialText.text = "Kill Wave,\nGrenade makes area damage";
		
		
		// The enemy list is emptied and refilled with the wave's enemies, so the wave must hold no
		// more Enemys than EnemyList.points has slots.
		FindObjectOfType<GameManager>().EnemysCount = 5;
		currentWave = (GameObject)Instantiate(bugWave, new Vector3(-2.5f, -59, 51), Quaternion.identity);
		Enemys[] enemys =  currentWave.GetComponentsInChildren<Enemys>();
		System.Array.Clear(EnemyList.points, 0, EnemyList.points.Length);
		for(int i = 0; i < enemys.Length; i++) {
			EnemyList.points[i] = enemys[i].gameObject;
		}
	}

	public void BugKilled() {
		if(state == TutorialState.KillWave) {
			waveBugKilled++;
			// Five matches the EnemysCount set for the wave.
			if(waveBugKilled >= 5) {
				tutorialText.text = "Tutorial Complete";
				Invoke("EndTutorial", 3);
			}
		}
	}

	/// <summary>
	/// The "Tutorial" flag is saved before the switch to the loader camera; LoadScene then takes
	/// three seconds before the menu loads.
	/// </summary>
	public void EndTutorial() {
		PlayerPrefs.SetInt("Tutorial", 1);
		MenuController.afterTutorial = true;
		mainCam.enabled = false;
		interfaceCam.enabled = false;
		loaderCam.enabled = true;
		PlayerPrefs.SetInt("raterTime",1);
		StartCoroutine("LoadScene");
	}

	public void Reset() {
		tutorialText.text = "Try Again";

		waveBugKilled = 0;
		Destroy(currentWave);

		// Same setup as KillWave, done after the old wave is destroyed and the kill count is
		// cleared.
		currentWave = (GameObject)Instantiate(bugWave, new Vector3(-2.5f, -59, 51), Quaternion.identity);
		FindObjectOfType<GameManager>().EnemysCount = 5;
		Enemys[] enemys =  currentWave.GetComponentsInChildren<Enemys>();
		System.Array.Clear(EnemyList.points, 0, EnemyList.points.Length);
		for(int i = 0; i < enemys.Length; i++) {
			EnemyList.points[i] = enemys[i].gameObject;
		}
	}

	IEnumerator LoadScene() { 
		yield return new WaitForSeconds(1);
		yield return new WaitForSeconds(1);

		// Clearing the instance stops Status from reporting kills here while the menu loads.
		instance = null;
		MIVEFEN.Ads.InstantVideo.Instance.UnBlockBanner();
		MIVEFEN.Ads.InstantVideo.Instance.TurnOnBanner();
		
		yield return new WaitForSeconds(1);
		MIVEFEN.Utils.GameStarterAndEnder.Instance.LoadLevel(MIVEFEN.Utils.ElevelName.Mainmenu, null, true);
	}

}
