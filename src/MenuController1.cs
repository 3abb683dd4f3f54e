/*
 * Runs the weapon and level selection menu. gunIndex holds the weapon on show. Next and Back move
 * it between 0 and 3, swap the visible model, and call ReleaseGuns, which shows either the select
 * button or the watch-video and lock buttons, depending on the matching gunNUnlock pref. The
 * unlock handlers write that pref and refresh the same buttons. mapIndex does the same for
 * level2Unlock and level3Unlock through UnlockMaps. Choices are saved to PlayerPrefs as
 * selectedGun and currentMap.
 */
using UnityEngine;

public class MenuController1 : MonoBehaviour {
	
	/// <summary>
	/// Needs at least four entries, one for each gunIndex from 0 to 3.
	/// </summary>
	public GameObject [] waponsList; 
	public GameObject [] Levels;
	public GameObject levelGui;
	/// <summary>
	/// Only 1 and 2 map to unlock keys. Every other value counts as unlocked.
	/// </summary>
	public int mapIndex;
	public int gunIndex;
	public AudioClip btnClick;
	public GameObject[] gunpannelGui;
	public GameObject mainGui ; 
	public GameObject Settingobject; 
	
	//for Controlling UI;
	public GameObject nextButton;
	public GameObject prevButton;
	public GameObject watchButton;
	public GameObject lockButton ;
	public GameObject selectButton ;
	
	
	public GameObject watchVidGun;
	public GameObject lockGUn;
	public GameObject selectGun;
	
	
	// Use this for initialization
	void Start () {
		
		// All four keys are set to 1 here, so ReleaseGuns below takes its unlocked branch for
		// every index.
		PlayerPrefs.SetInt("gun1Unlock",1);
		PlayerPrefs.SetInt("gun2Unlock",1);
		PlayerPrefs.SetInt("gun3Unlock",1);
		PlayerPrefs.SetInt("gun4Unlock",1);
		ReleaseGuns() ;


		// timeScale is global and keeps its value across scene loads, so this puts the game back
		// to normal speed.
		Time.timeScale = 1;

		
	}
	
	void NoAdsPressed()
	{
		
	}
	
	void RestorePressed()
	{
		Debug.Log("restore pressed");
	}
	
	/// <summary>
	/// Sets the pref and shows the select button directly, without going through ReleaseGuns.
	/// </summary>
	public void  unlockGun1()
	{
		Debug.Log("gun1 unlock1111111111");
		PlayerPrefs.SetInt("gun1Unlock",1);
		selectGun.SetActive(true);
		watchVidGun.SetActive(false);
		lockGUn.SetActive(false);
	}
	public void  unlockGun2()
	{
		Debug.Log("gun1 unlock2222222222222");

		PlayerPrefs.SetInt("gun2Unlock",1);
		selectGun.SetActive(true);
		watchVidGun.SetActive(false);
		lockGUn.SetActive(false);
		
	
	
	}
	public void  unlockGun3()
	{
		PlayerPrefs.SetInt("gun3Unlock",1);
		selectGun.SetActive(true);
		watchVidGun.SetActive(false);
		lockGUn.SetActive(false);
		
		
	}
	public void  unlockGun4()
	{
		
		PlayerPrefs.SetInt("gun4Unlock",1);
		selectGun.SetActive(true);
		watchVidGun.SetActive(false);
		lockGUn.SetActive(false);
		
	}
	
	
	/// <summary>
	/// The purchase handlers only log a message.
	/// </summary>
	public void  purchaseGun1()
	{
		Debug.Log("buy this item1...................");

		
	}
	public void  purchaseGun2()
	{
		Debug.Log("buy this item2...................");
	}
	public void  purchaseGun3()
	{
		Debug.Log("buy this ite3...................");
	}
	public void  purchaseGun4()
	{
		Debug.Log("buy this item4...................");
	}
	
	
	void ReleaseGuns()
	{
		
		Debug.Log("gun1 unlock");
		// Index 0 always shows select and never reads a pref. For the other indices, a missing key
		// reads as 0, so the gun counts as locked.
		switch(gunIndex){
			
		case 0:
			watchVidGun.SetActive(false);
			lockGUn.SetActive(false);
			selectGun.SetActive(true);
			Debug.Log("gun1 unlock");
			
			
			break;
		case 1:
			if(PlayerPrefs.GetInt("gun2Unlock") == 0)
		{
			watchVidGun.SetActive(true);
			lockGUn.SetActive(true);
			selectGun.SetActive(false);	
		}
		else{
			watchVidGun.SetActive(false);
			lockGUn.SetActive(false);
			selectGun.SetActive(true);
		}
			break;
		case 2:
			if(PlayerPrefs.GetInt("gun3Unlock") == 0)
		{
			watchVidGun.SetActive(true);
			lockGUn.SetActive(true);
			selectGun.SetActive(false);	
		}
		else{
			watchVidGun.SetActive(false);
			lockGUn.SetActive(false);
			selectGun.SetActive(true);
		}
			break;
		case 3:
			if(PlayerPrefs.GetInt("gun4Unlock") == 0)
		{
			watchVidGun.SetActive(true);
			lockGUn.SetActive(true);
			selectGun.SetActive(false);	
		}
		else{
			watchVidGun.SetActive(false);
			lockGUn.SetActive(false);
			selectGun.SetActive(true);
		}
			break;
		
			
		}
		
		
	}
	
	void UnlockMaps()
	{
		
		
		// The default branch covers mapIndex 0 and any value above 2.
		switch(mapIndex)
		{
		case 1 :  
			if(PlayerPrefs.GetInt("level2Unlock") == 0)
		{
			selectButton.SetActive(false);
			lockButton.SetActive(true);
			watchButton.SetActive(true);
			
		}
		else
		{
			selectButton.SetActive(true);
			lockButton.SetActive(false);
			watchButton.SetActive(false);
			
		}  
			break;
		case 2 :  
			if(PlayerPrefs.GetInt("level3Unlock") == 0)
		{
			selectButton.SetActive(false);
			lockButton.SetActive(true);
			watchButton.SetActive(true);
			
		}
		else
		{
			selectButton.SetActive(true);
			lockButton.SetActive(false);
			watchButton.SetActive(false);
			
		}  
		
			break;
		default :selectButton.SetActive(true);
			lockButton.SetActive(false);
			watchButton.SetActive(false);
			break;
		}
		
		
		
	}
	/// <summary>
	/// Writes the unlock pref and then calls UnlockMaps so the buttons update at once. A mapIndex
	/// other than 1 or 2 writes nothing.
	/// </summary>
	void UnlokMapReward()
	{
		
		
		switch(mapIndex)
		{
		case 1 :  
			PlayerPrefs.SetInt("level2Unlock",1);
			
			break;
		case 2 :  
			PlayerPrefs.SetInt("level3Unlock",1);
			
			break;
			
			
		}
		Debug.Log("click Me");
		UnlockMaps();
		
		
	}
	public void unlockGunshere()
	{
		Debug.Log("Gun ndex Is"+gunIndex);
		
		// Any gunIndex outside 0 to 3 does nothing.
		if(gunIndex == 0)
		{
			
			purchaseGun1();
		}
		else if(gunIndex == 1)
		{
			print("unlock gun 222");
			purchaseGun2();
			
		}
		else if(gunIndex == 2)
		{
			
			purchaseGun3();
			print("unlock gun 333");
			
			
		}
		else if(gunIndex == 3)
		{
			
			purchaseGun4();
			print("unlock gun 444");
			
		}
		
	}
	/// <summary>
	/// Works like the unlockGunN handlers but is keyed by the current gunIndex, and it refreshes
	/// the buttons through ReleaseGuns.
	/// </summary>
	public void ReleaseGunonADD()
	{
		switch(gunIndex){
			
		case 0:
			PlayerPrefs.SetInt("gun1Unlock",1);
			break;
		case 1:
			PlayerPrefs.SetInt("gun2Unlock",1);

			break;
		case 2:
			PlayerPrefs.SetInt("gun3Unlock",1);
			break;
		case 3:
			PlayerPrefs.SetInt("gun4Unlock",1);
			break;
		
		}
		
		
		
		ReleaseGuns();
		
		
		
	}
	
	
	void NextFunction()
	{
		
		
		
		if(gunIndex <3)
		{
			
			// Increments first, then hides the previous model and shows the new one. Going from 1
			// to 2 hides waponsList[1] and shows waponsList[2].
			gunIndex++;
			waponsList[gunIndex - 1].SetActive(false);
			waponsList[gunIndex].SetActive(true);
			ButtonClick() ;
			ReleaseGuns(); 
		}
		
	}
	
	void  ButtonClick()
	{
		// Plays only when soundfx is exactly 1, and needs an AudioSource on this object.
		if(PlayerPrefs.GetInt("soundfx") == 1)
		GetComponent<AudioSource>().PlayOneShot(btnClick);
	}
	void BackFunction()
	{
		// Swaps before decrementing. From 2 it shows waponsList[1], hides waponsList[2], and
		// gunIndex becomes 1.
		if(gunIndex > 0)
		{
			waponsList[gunIndex - 1].SetActive(true);
			waponsList[gunIndex].SetActive(false);
			gunIndex--;
			ButtonClick() ;
			
			ReleaseGuns();
		}
		
	}
	
	
	void SelectedGun()
	{
		
		
		// Stored 1-based, so gunIndex 0 is saved as selectedGun 1.
		PlayerPrefs.SetInt("selectedGun",gunIndex + 1);
		Debug.Log("selected gun is"+(gunIndex+1))	;
		
		ButtonClick() ;
	}
	
	
	void hideWeapons()
	{
		
		
		Application.LoadLevel("Menu");
		ButtonClick();
	}
	
	void showWeapons()
	{
		Settingobject.SetActive(false);
		Application.LoadLevel("Menu 1");
		
		ButtonClick();
	}
	
	void StopSetting()
	{
		
		// When texturestate is 1, the settings animation is left running.
		if(TextureController.texturestate != 1 )
		{
			Settingobject.GetComponent<SettingAnimationLoader>().stopSettinganimation();
			
		}
	}
	
	
	void SelectedMap()
	{
		
		
		
		
		
		// currentMap is always reset to 0, so mapIndex becomes 0, which UnlockMaps treats as
		// unlocked. Levels[0] is the panel shown.
		PlayerPrefs.SetInt("currentMap",0);
		mapIndex = PlayerPrefs.GetInt("currentMap");
		
		
		ButtonClick();
		
		mainGui.SetActive(false);
		StopSetting();
		levelGui.SetActive(true);
		Levels[0].SetActive(true);
		
		
	}
	
	void ShowGamePlay()
	{
		
		
		ButtonClick();
		print("Play Button Pressed");
		// Hides the settings object first, then hands off to SelectedMap, which switches from the
		// main panel to the level panel.
		Settingobject.SetActive(false);
		SelectedMap();
		
	}
	
	void PurchaseNoAds()
	{
		
	}
	
	void HideLevel()
	{
		
		
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Rate and More open external store pages.
	/// </summary>
	void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shootergame");
	}
	void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
}
