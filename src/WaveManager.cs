/*
 * Runs enemy waves. After a countdown, Update fires an opening burst across the spawners. It then
 * asks them in turn for one enemy per frame while fewer than enemyMaxInScene are alive and the
 * wave's quota in NumEenemyWave is not yet spawned. Spawner reports each enemy through EnemyAdded,
 * and Status reports deaths through EnemyKilled. Once the quota is spawned and none remain,
 * WaveComplete pauses for the next wave or ends the level. In loopSpawn mode there is no quota,
 * and difficultLevel rises every 25 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaveManager : MonoBehaviour {
	public static WaveManager instance = null;
	public int enemyMaxInScene = 5;

	public int[] NumEenemyWave;
	public Spawner[] spawnerList;
	public GameObject wavep;
	public GameObject map;
	public GameObject pausebutt;
	public GameObject flashObject;
	public GameObject completeWindow;
	public GameManager gameManager;
	
	int waveNum;
	public bool loopSpawn;
	
	
	int enemyInScene;
	int addedEnemy;
	
	public float timeBeforeNewWave = 1.5f;
	public float timeBeforeStartWave = 3;
	
	float time;
	
	public int difficultLevel = 1;

	public bool spawnenable = false;

	void Awake()
	{
		instance = this;
		
		Global.adShowedAfterLv = false;
		
		spawnenable = false;

		if (GameObject.Find("SoundEffects"))
			GameObject.Find("SoundEffects").GetComponent("SoundEffects").SendMessage("StartSound");

		time = timeBeforeStartWave;
		Time.timeScale = 1;

		gameManager.Wave = waveNum + 1;
		gameManager.EnemysCount = NumEenemyWave[waveNum];

		if(loopSpawn == false) {
			// difficultLevel sets the Spawner's enemy mix and, in loop mode, its speed bonus.
			difficultLevel = Global.currLv;
		} else {
			StartCoroutine("ChangeDifficultLevel");
			difficultLevel = 1;
		}
	}

	IEnumerator ChangeDifficultLevel() {
		while(true) {
			yield return new WaitForSeconds(25);
			difficultLevel++;
		}
	}
	
	public void EnemyAdded()
	{
		addedEnemy++;
		enemyInScene++;
	}
	
	public void EnemyKilled()
	{
		enemyInScene--;
		
		// A wave completes only when the whole quota has spawned and the scene is empty; loop mode
		// never completes.
		if(loopSpawn == false && enemyInScene == 0 && addedEnemy == NumEenemyWave[waveNum]) {
			StartCoroutine("WaveComplete");
		}
	}
	
	public int EnemyLeft() {
		return NumEenemyWave[waveNum] - addedEnemy;
	}

	int currentIndex = 0;

	bool startSpawn = true;
	
	void Update()
	{
		
		if (time > 0) {
			time -= Time.deltaTime;
			// spawnenable becomes true during the countdown, and WaveComplete clears it, which
			// stops spawning until NextWave starts a new countdown.
			spawnenable = true;
		}
		else
		{
			if(spawnenable)
			{
				if (startSpawn)
				{
					for (int i = 0; i < spawnerList.Length && (loopSpawn || i < NumEenemyWave[waveNum]) && i < enemyMaxInScene; i++)
					{
						spawnerList[i].Spawn();
					}
					
					// Example: 4 spawners and a wave of 2 leave currentIndex at 2. A wave of 6
					// gives 4, which equals the spawner count and wraps to 0.
					currentIndex = Mathf.Min (spawnerList.Length, NumEenemyWave[waveNum]);
					if(currentIndex == spawnerList.Length) currentIndex = 0;
					startSpawn = false;
				}
				else
				{
					if((loopSpawn || addedEnemy < NumEenemyWave[waveNum])) {
						if(enemyInScene < enemyMaxInScene) {
							for(int i = 0; i < spawnerList.Length; i++) {
								// A spawner that is cooling down or disabled returns false, and
								// the next one is tried. Example: with 4 spawners and currentIndex
								// 3, if spawner 3 refuses and spawner 0 succeeds at i 1,
								// currentIndex becomes 1.
								if(spawnerList[(i + currentIndex)%spawnerList.Length].Spawn()) {
									currentIndex = (i + currentIndex + 1)%spawnerList.Length;
									break;
								}
							}
						}
					}
					
					
				}
			}
		}
		
	}
	
	
	IEnumerator WaveComplete()
	{
		spawnenable = false;

		yield return new WaitForSeconds(1);

		// waveNum counts from 0, so a level runs currLv + 1 waves. With currLv 2, the game pauses
		// after waves 0 and 1, and the level ends after wave 2.
		if( waveNum < Global.currLv)
		{
			
			Time.timeScale = 0;
			
			wavep.SetActive(true);
			
			pausebutt.SetActive(false);
			
		}
		else
		{
			int newLevel = Global.currLv + 1;
			
			// The saved level only ever rises, and past 10 the completion window shows instead of
			// the map.
			if(newLevel > PlayerPrefs.GetInt("Level", 1)) {
				PlayerPrefs.SetInt("Level", newLevel);
			}
			
			if(newLevel > 10) {
				completeWindow.SetActive(true);
			}
			else {
				flashObject.SetActive(false); // когда не удаляют пойнт в конце
				map.SetActive(true);
				Global.previousLevel = Global.currLv;
				map.GetComponent<MapController>().SetLevel(newLevel);
				map.GetComponent<MapController>().UpdateMap();
				GameUI.instance.Quit();
				
			}
		}
	}
	public void NextWave()
	{
		// Undoes the pause set in WaveComplete before resetting the counters for the new wave.
		Time.timeScale = 1;
		
		waveNum ++;

		
		
		time = timeBeforeNewWave;
		
		startSpawn = true;
		addedEnemy = 0;
		enemyInScene = 0;
		
		wavep.SetActive(false);
		gameManager.Wave = waveNum + 1;
		gameManager.EnemysCount = NumEenemyWave[waveNum];
		
		pausebutt.SetActive(true);
	}
	
	public void NormalModeComplete()
	{
		completeWindow.SetActive(false);
		MenuController.weaponLayout = true;
		
		MIVEFEN.Ads.InstantVideo.Instance.UnBlockBanner();
		MIVEFEN.Ads.InstantVideo.Instance.TurnOnBanner();
		
		MIVEFEN.Utils.GameStarterAndEnder.Instance.LoadLevel(MIVEFEN.Utils.ElevelName.Mainmenu, null, true);
	}
	
}
