using UnityEngine;

/// <summary>
/// Runs when the main menu starts.
/// </summary>
public class MenuController : MonoBehaviour {

	public GameObject fadein ; 
	// Use this for initialization
	void Start () {

			// Only the first object tagged "fadein" is found and removed.
			fadein =  GameObject.FindGameObjectWithTag("fadein") ; 
		if(fadein !=null){
		Destroy(fadein);
	}
		Debug.Log("Main Menu Called") ;
		AdsManager.Instance.ShowInterstitail();


		// Writing 1 makes every gun count as unlocked from here on.
		PlayerPrefs.SetInt("gun1Unlock",1);
		PlayerPrefs.SetInt("gun2Unlock",1);
		PlayerPrefs.SetInt("gun3Unlock",1);
		PlayerPrefs.SetInt("gun4Unlock",1);





	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
