/*
 * Sets up a level scene from saved PlayerPrefs. Awake switches music, minimap and light quality,
 * shows the unlocked shop guns, and one second later reparents the camera and weapon under the
 * upper-body object. Start resets the static counters, works out how many enemies this level
 * needs, spawns one pack within that quota, and moves the player to a marker chosen by level
 * number. The markers are destroyed five seconds later. Update shows the minimap again whenever it
 * is hidden and forces garbage collection every 30 frames.
 */
using UnityEngine;
using System;

public class GameController : MonoBehaviour {

//*****Variable Decleration

	public  static int enemyDeathCounter;
	public  static int waveIndexCounter;
	
	public static int enemiesShouldDie;
	public static float playerHealthBarWidth;

	private GameObject[] enemiesPackToLoad;
	private int enemiesGenerated;
	private int generatedInThisWave;

	public GameObject player;
	public GameObject playerRadarScript;
	public GameObject[] playerPosition;
	public GameObject[] enemyPackToInstantiate01;
	public GameObject[] enemyPackToInstantiate02;
	private GameObject[] spawnThisEnemyPack;
	public GameObject minimap;
	public GameObject[] gunsShop;
	public  Light mainlight;

	public GameObject bgmusic  ;
	public GameObject bgmusic2  ;

	public GameObject cam11;
	public GameObject weapon1;
	public GameObject player1;
	public GameObject playerupper;




	// Use this for initialization
	void Awake () {
	
		if(PlayerPrefs.GetInt("music") ==1 )
		{
			bgmusic.SetActive(true);
			bgmusic2.SetActive(true);
			
		}
		else
		{
			bgmusic.SetActive(false) ; 
			bgmusic2.SetActive(false) ; 
		
		}   
		
		if(PlayerPrefs.GetInt("minimap") ==2)
		{
			minimap.SetActive(false) ;
		}
		else
		{
			minimap.SetActive(true) ;
			
		}
		if(PlayerPrefs.GetInt("Quality") ==1)
		{
			mainlight.intensity = 0.6f;
			mainlight.shadows = LightShadows.Soft;

		}
		else
		{
			mainlight.intensity = 0.1f;

			mainlight.shadows = LightShadows.None;
			
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep ;		
		unlocksGuns();
		// Invoke calls ResetValues by name after one second, not during Awake.
		Invoke("ResetValues",1.0f); 
	
	}
		void ResetValues()
	{
		playerupper.transform.position = player1.transform.position ;
		// Setting parent keeps the world position by default, so the camera and weapon stay where
		// they are and then move with playerupper.
		cam11.transform.parent = playerupper.transform ; 
		weapon1.transform.parent = playerupper.transform ; 

		playerupper.SetActive(true);

	}
	
	
	private void unlocksGuns()
	{
		// Each key must be exactly 1. If a key is set, gunsShop needs that index, so it needs at
		// least four entries when all four keys are set.
		if(PlayerPrefs.GetInt("gun1Unlock") == 1)
			gunsShop[0].SetActive(true);
		if(PlayerPrefs.GetInt("gun2Unlock") == 1)
			gunsShop[1].SetActive(true);
		if(PlayerPrefs.GetInt("gun3Unlock") == 1)
			gunsShop[2].SetActive(true);
		if(PlayerPrefs.GetInt("gun4Unlock") == 1)
			gunsShop[3].SetActive(true);
		
	}

	void Start () 
	{
		enemyDeathCounter  = 0;
		waveIndexCounter = 0;
		
		enemiesGenerated = 0;
		generatedInThisWave = 0;
		// For level 1 the quota is 6. For other levels it is 7 plus the level number, so level 3
		// gives 6+3+1 = 10.
		enemiesShouldDie = (PlayerPrefs.GetInt("currentLevel") == 1?6 : (6+PlayerPrefs.GetInt("currentLevel") + 1));
		playerHealthBarWidth = 250f;

		spawnThisEnemyPack = enemyPackToInstantiate02;
	 	spawnEnemies(spawnThisEnemyPack);
		// Levels above 11 reuse markers from the start of the array. Level 12 gives 11 > 10, so it
		// uses index 1. Level 11 gives 10, which is not above 10, so it uses index 10.
		if((PlayerPrefs.GetInt("currentLevel")-1) > 10)
		{
			player.transform.position = playerPosition[PlayerPrefs.GetInt("currentLevel") - 11].transform.position;

		}
		else
		{
		player.transform.position = playerPosition[PlayerPrefs.GetInt("currentLevel") - 1].transform.position ;
		}

		Invoke("destroyPositionsAfterAllocation",5.0f);
	}

	private void destroyPositionsAfterAllocation(){
		
		foreach(GameObject marker in playerPosition)
		
		{
			Destroy(marker) ;
			
			
		}
	}

	// Update is called once per frame
	void Update () {

		// Re-enables the minimap on any frame it is inactive, unless the saved setting hides it.
		if(!minimap.gameObject.activeInHierarchy && PlayerPrefs.GetInt("minimap") != 2)
		{
			minimap.gameObject.SetActive(true) ;
			Debug.Log("actieve");

		}

		if((Time.frameCount % 30) == 0){
			System.GC.Collect();
		}
		
	}
	
	void spawnEnemies(GameObject[] enemies)
	{
		for(int enemyIndex = 0; enemyIndex < enemies.Length; enemyIndex++)
		{
			// Spawns only while the 1-based position is within the remaining quota. With a quota
			// of 6, none spawned yet and a pack of 8, indices 0 to 5 spawn and 6 and 7 are
			// skipped.
			if(enemyIndex + 1 <=  enemiesShouldDie - enemiesGenerated)
			{
				Instantiate(enemies[enemyIndex]);
				generatedInThisWave++;

			}
			// On the last element, the wave count is added to enemiesGenerated, so a later call
			// sees a smaller remaining quota.
			if(enemyIndex + 1 == enemies.Length)
			{
				enemiesGenerated  = enemiesGenerated + generatedInThisWave;
				generatedInThisWave = 0;
			}

		}
	}

}
