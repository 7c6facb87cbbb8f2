using UnityEngine;

[System.Serializable]
public class inUseIcon : MonoBehaviour {

	// displays item most recently put into use by player, as selected from inventory list by player inspector
	// adjust controls as needed in inspector
	public string itemInUse;
	// create textures for any item with use texture
	public  Texture2D keyTex;
	public Texture2D glueTex;
	public Texture2D jewelTex;
	public Texture2D rulerTex;
	public Texture2D paper1Tex;
	public Texture2D paper2Tex;
	public Texture2D paper3Tex;
	public Texture2D inventory;
	
	public bool show; // whether this is initially on or off, set to true only if training off
	
	public void Update () {
	
	}
	
	public void Start () {
	
	}
	
	public void OnGUI()
	{
		// The texture is chosen on every OnGUI call while enabled. A name not listed keeps the
		// previous texture.
		if (guiTexture.enabled)
		{
			// display icon if item in use
			if (itemInUse == "ruler")
			{
				guiTexture.texture = rulerTex;
			}
			else if (itemInUse == "glue")
			{
				guiTexture.texture = glueTex;
			}
			else if (itemInUse == "jewel")
			{
				guiTexture.texture = jewelTex;
			}
			else if (itemInUse == "paperOne")
			{
				guiTexture.texture = paper1Tex;
			}
			else if (itemInUse == "paperTwo")
			{
				guiTexture.texture = paper2Tex;
			}
			else if (itemInUse == "smallKey")
			{
				guiTexture.texture = keyTex;
			}
			else if (itemInUse == "null")
			{
				guiTexture.texture = inventory;
			}
			// adjust alpha
			if (itemInUse == "null") 
			{
				// item is not in use display semi-transparentinventory icon
				float tempAlpha = 0.1f;
				Color tempColor = this.guiTexture.color;
				tempColor.a = tempAlpha;
				this.guiTexture.color=tempColor;
			} 
			else 
			{
				// item is in use display fully visible until new item is put into use, or use is cancelled(empty)
				int tempAlpha = 1;
				Color tempColor = this.guiTexture.color;
				tempColor.a = tempAlpha;
				this.guiTexture.color=tempColor;
			}
		}
	}
	
	public void disable()
	{
		this.guiTexture.enabled = false;		
		itemInUse = "null";
	}

	/// <summary>
	/// Both enable and disable reset to "null", so a re-enabled icon starts as the faint inventory
	/// icon.
	/// </summary>
	public void enable()
	{
		this.guiTexture.enabled = true;		
		itemInUse = "null";
	}

}
