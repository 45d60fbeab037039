/*
 * Holds health and armor for the player or an enemy, and regenerates health once a second. For the
 * player, starting values and the grenade cooldown are scaled by upgrade flags in PlayerPrefs.
 * ApplyDamage drains armor first and then health. When health reaches zero, an enemy goes through
 * AfterDead, which awards score and reports the kill, and then through either ExplosionBody or
 * Dead, which replaces it with a corpse posed like the body.
 */
using UnityEngine;

public class Status : MonoBehaviour {
	public GameObject Deadbody;
	public GameObject DeadbodyExplosion;
	public GameObject Oldbody;
	public GameObject RootBody;
	public AudioClip[] Hitsound;// переменная нужна для звукового эффекта при ранении(смерти)
	public int Hpregen = 0;//регенерация хп(авто востановление)
	public int LifeTime;
	public int Hp = 100;//сдоровье
	public int Score = 0;//эта переменная во внешнем мире - награда
	public int Hpmax = 100;
	public int Armor;
	public int ArmorMax;
	public bool player = false; //или не плеер? (скорее все мы налбюдаем от третьего лица,
	//дабы высчитывать входящие повреждения)
	
	public int HpMaxCurrent;
	public int ArmorMaxCurrent;
	public GameObject deadBugText;

	public int basicHpMax;
	public int basicArmorMax;	

	float time = 0;
	float grenadeTime = 0;
	public TextMesh grenadeText;
	public GameObject grenadeReadyText;
	public bool grenadeReady = true;

	float starttime;

	Vector3 velocityDamage;

	AudioSource audioSource;
	void Start()
	{
		if (Hpmax <= 0) Hpmax = 0;
		if(player)
		{	
			// Example with Hpmax 100: no upgrade gives 75, Health1 gives 90 and Health2 gives 120,
			// while basicHpMax stays 75. Armor uses the same factors.
			float hp = 0.75f;
			if(PlayerPrefs.GetInt("Health2", 0) == 1) {
				hp = 1.2f;
			} else if(PlayerPrefs.GetInt("Health1", 0) == 1) {
				hp = 0.9f;
			}

			Hp = (int)(Hpmax * hp);
			HpMaxCurrent = Hp;
			basicHpMax = (int)(Hpmax * 0.75f);
			if (ArmorMax < 0) ArmorMax = 0;
			
			float armor = 0.75f;
			if(PlayerPrefs.GetInt("Armor2", 0) == 1) {
				armor = 1.2f;
			} else if(PlayerPrefs.GetInt("Armor1", 0) == 1) {
				armor = 0.9f;
			}
			Armor = (int)(ArmorMax * armor);
			ArmorMaxCurrent = Armor;
			basicArmorMax = (int)(ArmorMax * 0.75f);
			
			// Grenade cooldown in seconds: 90 without upgrades, 70 with Grenade1, 30 with
			// Grenade2.
			grenadeTime = 90;

			if(PlayerPrefs.GetInt("Grenade2", 0) == 1) {
				grenadeTime = 30;
			} else if(PlayerPrefs.GetInt("Grenade1", 0) == 1) {
				grenadeTime = 70;
			}
		}
		else
		{
			Hp = Hpmax;
			HpMaxCurrent = Hpmax;
		}
		regenTime = Time.time;

		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.rolloffMode = AudioRolloffMode.Linear;

		starttime = Time.time;
		
	}
	float regenTime;

	public void RestoreHP()
	{
		Hp = HpMaxCurrent;
	}

	bool killReported=false;


	/// <summary>
	/// Reports the kill here only for an enemy whose kill AfterDead has not already reported.
	/// </summary>
	void OnDestroy()
	{
		// check for kill
		if(!killReported && !player)
		if(WaveManager.instance) {
			WaveManager.instance.EnemyKilled();
		}
	}

	void Update()
	{
		// LifeTime expiry calls Dead without AfterDead, so no score is awarded.
		if(LifeTime > 0 && Time.time > starttime + LifeTime) {
			Dead();
		}

		if (Time.time > regenTime + 1)
		{
			if (Hp > 0)
				Hp += Hpregen;
			regenTime = Time.time;
		}
		// Clamping every frame keeps regeneration and RestoreHP from exceeding HpMaxCurrent.
		if(Hp > HpMaxCurrent)
			Hp = HpMaxCurrent;

		
		if(player && grenadeReady == false) {
			if(time > 0) {
				time -= Time.deltaTime;
				System.TimeSpan t = System.TimeSpan.FromSeconds(time);
				// Shows minutes and seconds, so 75 seconds reads "01:15".
				grenadeText.text = string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
			} else {
				grenadeReady = true;
				grenadeReadyText.SetActive(true);
				grenadeText.gameObject.SetActive(false);
			}
		}
	}

	public void ResetGrenade() {
		// Starts the countdown that Update runs down, hiding the ready label until it reaches
		// zero.
		time = grenadeTime;
		grenadeReady = false;
		grenadeReadyText.SetActive(false);
		grenadeText.gameObject.SetActive(true);
	}

	public void AfterDead()
	{
		if (player)return;
		if(FindObjectOfType<GameManager>())
			FindObjectOfType<GameManager>().AddScore(Score);

		if(FindObjectOfType<BugKilledTextSystem>()) {
			FindObjectOfType<BugKilledTextSystem>().AddText(deadBugText);
		}

		if(TutorialController.instance) {
			TutorialController.instance.BugKilled();
		}

		if(WaveManager.instance) {
			WaveManager.instance.EnemyKilled();
			killReported = true;
		}

	}


	public void ApplyDamage(float damage, Vector3 velocity)
	{
		// Objects already at zero health ignore further hits, so the death sequence runs once.
		if (Hp <= 0)
			return;

		if(GetComponent<SelfDamageView>()) {
			GetComponent<SelfDamageView>().Damage();
		}
		if (Armor > 0) {
			Armor -= (int)damage;
			// Damage past the armor goes to health: Armor 10 taking 25 leaves Armor at -15 and
			// takes 15 from Hp. Armor stays negative, so later hits go straight to Hp.
			if(Armor < 0) Hp += Armor;
		} else {
			Hp -= (int)damage;
		}

		// Stored before dying so that Dead can pass the hit velocity to the corpse's rigidbodies.
		velocityDamage = velocity;

		if (Hp <= 0) {
			
			// Rolls 6 to 9 out of 0 to 9 explode the body, four chances in ten; the rest leave a
			// corpse.
			if (Random.Range(0, 10) > 5) {
				AfterDead();
				ExplosionBody();
			} else {
				AfterDead();
				Dead();
			}
		}
		
		if (Hitsound.Length > 0)
		{
			audioSource.volume = 0.2f * PlayerPrefs.GetFloat("effectVolume", 1);
			audioSource.audio.maxDistance = 200;
			audioSource.clip = Hitsound[Random.Range(0, Hitsound.Length)];
			audioSource.Play();
		}
		
	}
	public void ExplosionBody() {
		if (player) return;
		if (DeadbodyExplosion) { 
			GameObject explosion = (GameObject)Instantiate(DeadbodyExplosion, Oldbody.transform.position, Oldbody.transform.rotation); 
			Destroy(explosion, 3);
		}
		Destroy(RootBody);
	}

	public void Dead () {
		if (player) return;
		
		
		if (Hitsound.Length > 0)
			AudioSource.PlayClipAtPoint(Hitsound[Random.Range(0, Hitsound.Length)], transform.position, 0.2f * PlayerPrefs.GetFloat("effectVolume", 1));
		
		if (Deadbody)
		{
			GameObject corpse = (GameObject)Instantiate(Deadbody, Oldbody.transform.position, Oldbody.transform.rotation);
			CopyTransformsRecurse(Oldbody.transform,corpse);
			Destroy(corpse, 3);
		}
		Destroy(RootBody );


	}



	public void CopyTransformsRecurse (Transform src, GameObject dst)
	{
		dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;
		dst.transform.localScale = src.localScale;
		if (dst.rigidbody)
			dst.rigidbody.velocity = velocityDamage;


		foreach (Transform child in dst.transform) {
			// Children are matched by name against the direct children of src; unmatched parts
			// keep the corpse prefab's own pose.
			Transform curSrc = src.Find(child.name);
			if (curSrc)
				CopyTransformsRecurse (curSrc, child.gameObject);
		}
	}
}
