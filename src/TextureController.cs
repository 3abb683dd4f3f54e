using UnityEngine;

/// <summary>
/// While texturestate is 1, opening the level panel leaves the settings animation running.
/// </summary>
public class TextureController : MonoBehaviour {

	public static int texturestate;
}
