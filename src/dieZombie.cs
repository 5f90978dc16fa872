/*
 * Spawns one zombie at a time at a random spawn point and shows a countdown on the "patientH"
 * texture while that zombie lives. presentEnemey holds the live zombie and reads as false once it
 * is destroyed, which lets the next spawn timer run. That timer only counts while
 * zombieWave.startTimer is set.
 */
using UnityEngine;

public class dieZombie : MonoBehaviour {

	public Transform[] pos;
	public GameObject[] zombies;
	public static bool enemyspawned;
	public static GameObject presentEnemey = null;
	GameObject patientHealth;
	GUIText time;
	/// <summary>
	/// Seconds until the first spawn. After each spawn it becomes a whole number from 15 to 29,
	/// because Random.Range with ints excludes the upper bound.
	/// </summary>
	float timer = 10f;
	public float patientHealthTimer;
	bool startTimer;
	GameObject player;
	float giventime;
	public GUITexture alert;

	void Start()
	{
		patientHealth = GameObject.Find("patientH");
		patientHealth.guiTexture.enabled = false;
		time = patientHealth.GetComponentInChildren<GUIText>();
		startTimer = false;
		giventime = patientHealthTimer ;
		player = GameObject.FindGameObjectWithTag("Player");
		alert.enabled =false;

		Debug.Log ("In Game Scene");

	}
	
	void Update()
	{
		if (globalVar.pGamestate == globalVar.gamestate.running && !presentEnemey) {
			if (timer < 0) {
					
				Debug.Log("spawn");
				int a = Random.Range (0, pos.Length);

				GameObject go = Instantiate (zombies [Random.Range (0, zombies.Length)], pos [a].position, pos [a].rotation) as GameObject;
				startTimer = true;
				presentEnemey = go;
				timer = Random.Range (15, 30);

				Debug.Log ("timer:" + timer);
				enemyspawned =true;
			} 
		else if(zombieWave.startTimer)
				timer -= Time.deltaTime;


				// Except on a spawn frame no zombie exists here, so the countdown stops whenever
				// the zombie is gone.
				if(!presentEnemey)
				{
					startTimer=false;
					enemyspawned = false;
                }
            }
		timeToProtect();
	}

	void timeToProtect()
	{
			if (startTimer && globalVar.pGamestate == globalVar.gamestate.running) {
						patientHealthTimer -= Time.deltaTime;

						patientHealth.guiTexture.enabled = true;
						time.enabled = true;
						time.text = string.Empty + Mathf.Round (patientHealthTimer);
						showalert ();
						if (patientHealthTimer < 0)
								enemyKilled ();
				}
	}

	void enemyKilled()
	{

		time.text = string.Empty;
		patientHealth.guiTexture.enabled = false;
		alert.enabled = false;
		startTimer = false;

		// Restores the full countdown for the next zombie.
		patientHealthTimer = giventime;

	}
		

	void showalert()
	{
		alert.enabled = true;
		// The alert shows only for the first six seconds; with giventime 20 it is visible while
		// the timer is at least 14.
		if (patientHealthTimer < (giventime -6)) {
			alert.enabled = false;
				}
	}

}
