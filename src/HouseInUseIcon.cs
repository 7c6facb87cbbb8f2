/*
 * Each frame, shows an icon for the key named in itemInUse. keyOne and keyTwo pick their textures,
 * while the string null, an empty string or any other name hide it. disable resets itemInUse to
 * the null string.
 */
using UnityEngine;

[System.Serializable]
public class HouseInUseIcon : MonoBehaviour
{
	public string itemInUse;
	public Texture2D keyOneTex;
	public Texture2D KeyTwoTex;
	
	public virtual void Update()
	{
		if (itemInUse == "null" || itemInUse == string.Empty) 
		{
			this.guiTexture.enabled = false;
		}
		else if (itemInUse == "keyOne") {
			this.guiTexture.enabled = true;
			this.guiTexture.texture = keyOneTex;
		}
		else if (itemInUse == "keyTwo") {
			this.guiTexture.enabled = true;
			this.guiTexture.texture = KeyTwoTex;
		}
		else this.guiTexture.enabled = false;
	}
	
	public virtual void Start()
	{
		disable();
	}
	
	public virtual void disable()
	{
		this.guiTexture.enabled = false;
		itemInUse = "null";
	}
	public virtual void Main(){}
}
