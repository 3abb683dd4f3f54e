using UnityEngine;

/// <summary>
/// Sits on the player; its blips in the scene are the objects tagged "Radar".
/// </summary>
public class Radar : MonoBehaviour {

	public void DestroypreviousRadarPrefabs () {
		foreach(GameObject blip in GameObject.FindGameObjectsWithTag("Radar"))
		{
			Destroy(blip);
		}
	}
}
