/*
 * Spawns one enemy at a time at a random point near the spawner, drops it onto the ground with a
 * downward raycast, plays a spawn effect and starts a cooldown of TimeSpawn seconds. WaveManager
 * calls Spawn, and CreateMonster picks one of three prefabs by difficulty. CreateMonster also
 * registers the enemy in the first free EnemyList.points slot and reports it through EnemyAdded.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public float TimeSpawn = 3;
	public bool Enabled = true;
	public GameObject ObjectSpawnMedium;
	public GameObject ObjectSpawnHull;
	public GameObject ObjectSpawnBig;
	public GameObject ParticleSpawn;
	public int SpawnedMax;
	public int SpawnAreaSize;
	public Terrain TerrainObj;
	float cooldown;
	public bool AutoSpawn = false; // auto or manually

	public WaveManager waveManager;

	// Use this for initialization
	void Start () {
		// The spawner's own renderer is hidden in play, and a Terrain found in the scene replaces
		// the inspector value.
		if (renderer)
			renderer.enabled = false;
		if (FindObjectOfType<Terrain>())
			TerrainObj = FindObjectOfType<Terrain>();
	}	

	// Update is called once per frame
	void Update () {
		if (cooldown > 0)
			cooldown -= Time.deltaTime;
	}

	public void addtonavi(GameObject obj)
	{
		// Takes the first empty slot; when every slot is filled, the enemy is not listed.
		for (int i = 0; i < EnemyList.points.Length; i++) {
			if(EnemyList.points[i] == null)
			{
				EnemyList.points[i] = obj;
				break;
			}
		}
	}

	public void CreateMonster(RaycastHit positionSpawn)
	{
		int randNum = Random.Range(0, 40);

		// Example: difficultLevel 1 gives small 30 and middle 35, so of the 40 rolls, 30 give the
		// medium prefab, 5 the hull and 5 the big one. At level 10, small is 12 and middle 26,
		// giving 12, 14 and 14.
		int small = 12 + (10 - waveManager.difficultLevel) * 2;
		int middle = small + (40 - small) / 2;

		GameObject monster = null;
		if(randNum < small) {
			monster = (GameObject)Instantiate(ObjectSpawnMedium, positionSpawn.point, Quaternion.identity);
			addtonavi(monster);
			monster.GetComponent<Enemys>().AItypes = Enemys.AItype.Attacker;
		} else if(randNum < middle) {
			monster = (GameObject)Instantiate(ObjectSpawnHull, positionSpawn.point, Quaternion.identity);
			addtonavi(monster);
			monster.GetComponent<Enemys>().AItypes = Enemys.AItype.Attacker;
		} else {
			monster = (GameObject)Instantiate(ObjectSpawnBig, positionSpawn.point, Quaternion.identity);
			addtonavi(monster);
			monster.GetComponent<Enemys>().AItypes = Enemys.AItype.Attacker;
		}

		if(waveManager.loopSpawn) {
			// Each difficulty step above 1 adds 2 to forward speed, so level 3 adds 4.
			monster.GetComponent<CharacterMotor>().movement.maxForwardSpeed += (waveManager.difficultLevel - 1) * 2;
		}

		WaveManager.instance.EnemyAdded();
	}
		

	public bool Spawn()
	{
		// Returns false while cooling down or not Enabled, so WaveManager can try the next spawner.
		if (cooldown > 0)
			return false;
		

		RaycastHit positionSpawn = new RaycastHit();
		if (Enabled) {
			// Integer x and z offsets run from -SpawnAreaSize to SpawnAreaSize - 1, at the
			// spawner's own height.
			positionSpawn = PositionOnTerrain(transform.position +
		                                             new Vector3(Random.Range(-SpawnAreaSize, SpawnAreaSize), 0, Random.Range(-SpawnAreaSize, SpawnAreaSize)));
			CreateMonster(positionSpawn);
		}

		if (Enabled && ParticleSpawn){
			GameObject explosion = (GameObject)Instantiate(ParticleSpawn, positionSpawn.point, Quaternion.identity);
			explosion.transform.forward = positionSpawn.normal; 
			Destroy(explosion, 3);
		}

		// The cooldown restarts even when disabled, so a disabled spawner is also skipped for
		// TimeSpawn seconds.
		cooldown = TimeSpawn;
		return Enabled;
	}


	
	private RaycastHit PositionOnTerrain(Vector3 position) {
		RaycastHit hit = new RaycastHit();
		hit.point = position;
		RaycastHit rhit;
		// With no terrain or no ground hit, the unmoved point is returned with a zero normal.
		if(TerrainObj && Physics.Raycast(position, -Vector3.up, out rhit)) {
			hit = rhit;
		}
		return hit;
	}


}
