using UnityEngine;

/// <summary>
/// Needs an Animation on the same object, the settings object.
/// </summary>
public class SettingAnimationLoader : MonoBehaviour {

	public void stopSettinganimation () {
		GetComponent<Animation>().Stop();
	}
}
