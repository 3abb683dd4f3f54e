/*
 * Draws the in-game HUD and the pause, mission-success and game-over screens with Unity's
 * immediate-mode GUI, laid out for a 1024x728 reference screen and scaled to the real one. Shared
 * static flags (resume, pause, missionSuccess, missionfailed, gameover, gamestart) choose what
 * OnGUI draws on each pass. Other scripts write the static counters health, bullets and
 * KilledAnimals, and Update watches KilledAnimals to trigger success. Awake and Start reset the
 * statics on every scene load because static values outlive a loaded level. The result screens
 * save campaign progress and show an ad once, then reload the scene or load "Menu".
 */
using UnityEngine;
using System.Collections;

public class GUI_Controller : MonoBehaviour {
	private Vector3 scale;
	/// <summary>
	/// Reference layout size; every Rect below is in these units and GUI.matrix stretches them to
	/// the actual screen.
	/// </summary>
	private float originalWidth = 1024f;
	private float originalHeight = 728f;
	
	private bool pause = false;
	public static bool resume;
	public static bool gameover = true;
	public static bool gamestart = true;

	public static bool missionfailed = false;
	public static bool missionSuccess = false;

	/// <summary>
	/// Guards the one-time work on a result screen (progress save, ad, hint pick), since OnGUI runs
	/// several times per frame.
	/// </summary>
	private bool adstatus = true;
	/// <summary>
	/// Makes Update start the success coroutine only once per scene.
	/// </summary>
	private bool calledOnce = true;
	public int hintno = 1;


	//GUI Stiles
	public GUIStyle pausebtnstyle,resumestyle,retrystyle,nextstyle,homestyle,textstyle,bulletstyle,titlestyle;
	//GUI Textures
	public Texture BG,counterbg,healthbg,ammobg,fireButton;

	//GUI items value
	public static int magzenebullets = 0;
	public static int totalbullets = 0;
	public static float health = 0f;
	public static int KilledAnimals=0;
	//Scripts requried for deisable or load
	public GameObject joystick,playerRadarScript;


	public string hint1;
	public string hint2;
	public string hint3;
	public string hint4;
	public string hint5;
	public string hint6;

	public bool onceCall;

	void Awake()
	{
		onceCall = false;
		// Integer Random.Range excludes the upper bound, so hintno is 1 to 6, one per hint string.
		hintno = Random.Range (1, 7);
		hint1 = "strafing can be used during gun- \nfights. Strafe to avoid heavy damage\nwhenever possible.";
		hint2 = "Hiding behind walls will help you\navoid enemy fire. Use cover behined\nwalls when fightining.";
		hint3 = "Rifles are powerfull than pistols. \nuse them as much as u can.";
		hint4 = "Take out one enemy at a time. \ndon't over burden yourself.";
		hint5 = "Flee contact if you are taking \ntoo much damage and re work \nyour attack strategy.";
		hint6 = "Real soldiers never give up. if \nyou fail, try again until you \nsucceed.";

		adstatus = true;
		calledOnce = true;
		gamestart = true;
		gameover = false;
		// Restores normal time in case the previous scene was left while paused at timeScale 0.
		Time.timeScale = 1f;
		pause = false;
		resume = true;
		missionfailed = false;
		missionSuccess = false;

	}

	void Start () {
		KilledAnimals = 0;
		adstatus = true;
		gamestart = true;
		gameover = false;
		pause = false;
		resume = true;
		missionfailed = false;
		missionSuccess = false;
		// Invoke uses scaled time, so onceCall turns true two game seconds after start.
		Invoke("resetAdds",2f);
	}
	
	void Update () {
		// KilledAnimals is written elsewhere; once it reaches GameController.enemiesShouldDie, for
		// example 5 of 5, success is scheduled.
		if (calledOnce && KilledAnimals >= GameController.enemiesShouldDie) {
			StartCoroutine(waitforSuccess());
			calledOnce =false;
		}
	
	}

	IEnumerator waitforSuccess()
	{
		// WaitForSeconds counts scaled time, so pausing in this second delays the success screen.
		yield return new WaitForSeconds(1f);
		// Turning resume off hides the HUD and lets the !resume branch draw the success screen.
		resume = false;
		missionSuccess = true;
		missionfailed = false;
	}

	void resetAdds()
	{
		onceCall = true;
	}

	void OnGUI(){		
		
		// For a 2048x1456 screen the scale is 2 by 2, so the counter at x = 1024-310 = 714 is
		// drawn at 1428.
		scale.x = Screen.width/originalWidth; 
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix; 
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		// Logs health once per scene when it is at or below 1, and only after resetAdds has run.
		if (health <= 1f && health != 100f && onceCall) {
			onceCall = false;
			Debug.Log("healt:"+health);
		}
		

		if (resume)
		{
			// The joystick stays active while the HUD shows and is turned off by the pause and
			// result screens.
			joystick.SetActive (true);

			GUI.DrawTexture(new Rect(originalWidth-310f,100f, 202f, 82f),counterbg);
			GUI.Label(new Rect(originalWidth-228f,106f,200f,82f), GUI_Controller.KilledAnimals.ToString(),textstyle);
			GUI.Label(new Rect(originalWidth-200f,106f,200f,82f), " / "+GameController.enemiesShouldDie.ToString(),textstyle);



			GUI.DrawTexture(new Rect((originalWidth/2)-113f,  originalHeight-95f, 226f, 84f),healthbg);
			// Health at or below zero is shown as 0, so the label never shows a negative number.
			if(health <=0f)
			{
				GUI.Label(new Rect((originalWidth/2)-40f,  originalHeight-90f, 100f,84f), "100 / 0",textstyle);

			}
			else
			{
				GUI.Label(new Rect((originalWidth/2)-40f,  originalHeight-90f, 100f,84f),"100 / " +health.ToString(),textstyle);
			}
			
			GUI.DrawTexture(new Rect(originalWidth-140f,  originalHeight/2-22f, 22f,43f),ammobg);
			GUI.Label(new Rect(originalWidth-110f,  originalHeight/2-15f, 100f,50f), GUI_Controller.magzenebullets.ToString()+" / "+GUI_Controller.totalbullets.ToString(),bulletstyle);
			
			// The pause button is hidden once the mission has failed, so a failed game cannot be
			// paused.
			if(!missionfailed && GUI.Button (new Rect(originalWidth-100f, 100f, 100f, 82f), string.Empty, pausebtnstyle)) 
			{
				joystick.SetActive (false);
				
				gameover = true;
				// Time.timeScale 0 freezes physics, scaled timers and the success coroutine until
				// Resume sets it back to 1.
				Time.timeScale = 0;
				// Clearing resume here makes the !resume block below draw the pause screen in this
				// same OnGUI pass.
				resume = false;
				pause = true;
			}
		}
		
		if (!resume)
		{
			if(pause)
			{
				GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), BG);
				GUI.Label(new Rect(90f, originalHeight/2-200f, 300f, 100f),"Game Paused",titlestyle);

				if(hintno == 1)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60f, 300f, 100f),hint1,textstyle);
				else if(hintno == 2)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint2,textstyle);
				else if(hintno == 3)
					GUI.Label(new Rect(originalWidth/2-10, originalHeight/2-60, 300f, 100f),hint3,textstyle);
				else if(hintno == 4)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint4,textstyle);
				else if(hintno == 5)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint5,textstyle);
				else
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint6,textstyle);
					

				if(GUI.Button (new Rect(80f, (originalHeight/2)-110, 274f, 80f), string.Empty,resumestyle)) 
				{
					gameover = false;
					Time.timeScale = 1;
					resume = true;
					pause = false;
				}
				
				if(GUI.Button (new Rect(80f, (originalHeight/2)-10, 274f, 80f), string.Empty,retrystyle)) 
				{
					gamestart = true;
					Time.timeScale = 1;
					// Reloading the current scene runs Awake and Start again, which reset all the
					// static flags.
					Application.LoadLevel (Application.loadedLevel);
				}
				if(GUI.Button (new Rect(80f, (originalHeight/2)+90, 274f, 80f), string.Empty,homestyle)) 
				{
					gamestart = true;
					Time.timeScale = 1;
					// The home buttons clear radar prefabs through the Radar component before
					// leaving for the menu.
					Radar RadarScript = playerRadarScript.GetComponent<Radar>();
					RadarScript.DestroypreviousRadarPrefabs();
					Application.LoadLevel ("Menu");
				}
			}
			
			if (missionSuccess) {
				gameover = true;
				if(adstatus)
				{
					joystick.SetActive(false);

					// Each GamePlay scene has its own campaignNCompleted key, and scenes with
					// other names save no progress.
					if(Application.loadedLevelName == "GamePlay1")
					{
						// Progress moves on only when the finished level is the furthest one
						// reached: with completed 3 and currentLevel 3 it becomes 4, while
						// replaying level 2 leaves it at 3.
						if(PlayerPrefs.GetInt("currentLevel")== PlayerPrefs.GetInt("campaign1Completed"))
							PlayerPrefs.SetInt("campaign1Completed", PlayerPrefs.GetInt("campaign1Completed")+1);

						
					}
					else if(Application.loadedLevelName == "GamePlay2")
					{
						if(PlayerPrefs.GetInt("currentLevel")== PlayerPrefs.GetInt("campaign2Completed"))
							PlayerPrefs.SetInt("campaign2Completed", PlayerPrefs.GetInt("campaign2Completed")+1);

					}
					else if(Application.loadedLevelName == "GamePlay3")
					{
						if(PlayerPrefs.GetInt("currentLevel")== PlayerPrefs.GetInt("campaign3Completed"))
							PlayerPrefs.SetInt("campaign3Completed", PlayerPrefs.GetInt("campaign3Completed")+1);

					}
					else if(Application.loadedLevelName == "GamePlay4")
					{
						if(PlayerPrefs.GetInt("currentLevel")== PlayerPrefs.GetInt("campaign4Completed"))
							PlayerPrefs.SetInt("campaign4Completed", PlayerPrefs.GetInt("campaign4Completed")+1);

					}
					else if(Application.loadedLevelName == "GamePlay5")
					{
						if(PlayerPrefs.GetInt("currentLevel")== PlayerPrefs.GetInt("campaign5Completed"))
							PlayerPrefs.SetInt("campaign5Completed", PlayerPrefs.GetInt("campaign5Completed")+1);

					}

					// A new hint is picked here, so the result screen can show a different hint
					// than the last pause did.
					hintno = Random.Range (1,7);
					AdsManager.Instance.showUnityApplovinAdmob();
					adstatus = false;
				}

				GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), BG);
				GUI.Label(new Rect(65f, originalHeight/2-265f, 300f, 100f),"Mission Success",titlestyle);
				if(hintno == 1)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint1,textstyle);
				else if(hintno == 2)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint2,textstyle);
				else if(hintno == 3)
					GUI.Label(new Rect(originalWidth/2-10, originalHeight/2-60, 300f, 100f),hint3,textstyle);
				else if(hintno == 4)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint4,textstyle);
				else if(hintno == 5)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint5,textstyle);
				else
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint6,textstyle);



				// Next is offered only up to level 19; at currentLevel 20 only Retry and Home
				// remain.
				if(PlayerPrefs.GetInt("currentLevel") <=19)
				{
					if(GUI.Button(new Rect(80f, (originalHeight/2)-110, 274f, 80f), string.Empty,nextstyle)) 
					{
						Time.timeScale = 1;
						gamestart = true;
						// Next reloads the same scene with a higher currentLevel, which the level
						// setup is expected to read.
						PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("currentLevel")+1);
						Application.LoadLevel (Application.loadedLevel);
					}
				}
				
				if(GUI.Button (new Rect(80f, (originalHeight/2)-10, 274f, 80f), string.Empty,retrystyle)) 
				{
					gamestart = true;
					Time.timeScale = 1;
					Application.LoadLevel (Application.loadedLevel);
				}
				if(GUI.Button (new Rect(80f, (originalHeight/2)+90, 274f, 80f), string.Empty,homestyle)) 
				{
					gamestart=true;
					Time.timeScale = 1;
					Radar RadarScript = playerRadarScript.GetComponent<Radar>();
					RadarScript.DestroypreviousRadarPrefabs();
					Application.LoadLevel ("Menu");
				}
			}
			
			// missionfailed is set elsewhere; this screen draws only while resume is also false.
			if (missionfailed) {
				Debug.Log("gameover start");
				gameover = true;
				if(adstatus)
				{
					AdsManager.Instance.showUnityApplovinAdmob();
						Debug.Log("missionfailed Failed");
					
						Debug.Log("joystickfalse1");
						joystick.SetActive(false);
					hintno = Random.Range (1,7);
						adstatus = false;
					Debug.Log("joystickfalse2");
				}

				GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), BG);
				GUI.Label(new Rect(100f, originalHeight/2-200f, 300f, 100f),"Game Over",titlestyle);
				Debug.Log("joystickfalse3");
				if(hintno == 1)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint1,textstyle);
				else if(hintno == 2)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint2,textstyle);
				else if(hintno == 3)
					GUI.Label(new Rect(originalWidth/2-10, originalHeight/2-60, 300f, 100f),hint3,textstyle);
				else if(hintno == 4)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint4,textstyle);
				else if(hintno == 5)
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint5,textstyle);
				else
					GUI.Label(new Rect(originalWidth/2, originalHeight/2-60, 300f, 100f),hint6,textstyle);
				
				// With no Next button, Retry and Home sit lower than on the other screens, at -60
				// and +60 from the middle.
				if(GUI.Button(new Rect(80f, (originalHeight/2)-60, 274f, 80f), string.Empty,retrystyle)) 
				{
					Time.timeScale = 1;
					gamestart = true;
					Application.LoadLevel (Application.loadedLevel);
				}
				if(GUI.Button (new Rect(80f, (originalHeight/2)+60, 274f, 80f), string.Empty,homestyle)) 
				{
					gamestart = true;
					Time.timeScale = 1;
					Radar RadarScript = playerRadarScript.GetComponent<Radar>();
					RadarScript.DestroypreviousRadarPrefabs();
					Application.LoadLevel ("Menu");
				}
			}
		}
		
		// Restores the saved matrix so GUI drawn later by other scripts is not scaled a second
		// time.
		GUI.matrix = svMat; 
	}
}
