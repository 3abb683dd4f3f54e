/*
 * Swaps a GUITexture between its normal and hover images as the mouse enters or leaves, and shows
 * rateimage on click.
 */
using UnityEngine;

public class TextureController2 : MonoBehaviour {

	public Texture2D normalTex;
	public Texture2D hoverTex;
	public GameObject rateimage ; 
	public string loadURL;
	
	
	void OnMouseEnter()
	{
		GetComponent<GUITexture>().texture = hoverTex;
	}
	
	void OnMouseExit(){
		
		GetComponent<GUITexture>().texture = normalTex;
	}
	void OnMouseDown()
	{
		rateimage.SetActive(true);
	}
}
