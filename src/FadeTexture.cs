using UnityEngine;

[System.Serializable]
public class FadeTexture : MonoBehaviour
{
	public Texture2D diaryTex;
	public Texture2D photoTex;
	public Texture2D boyPhotoTex;
	public Texture2D paperOneTex;
	public Texture2D paperTwoTex;
	public Texture2D letterTex;
	public bool fade;
	float StartTime;
	Texture2D picture;
	
	public virtual void setPicture(string name)
	{
		if (name == "diary")
		{
			picture = diaryTex;
		}
		else if (name == "Photo (Girl)")
		{
			picture = photoTex;
		}
		else if (name == "paperOne")
		{
			picture = paperOneTex;
		}
		else if (name == "paperTwo")
		{
			picture = paperTwoTex;
		}
	}
	
	public virtual void fadeIn()
	{
		StartTime = Time.time;
		fade = true;
	}
	
	public virtual void reset()
	{
		fade = false;
	}
	
	// Once the chest is open the photo is shown whole, with the boy's half.
	public virtual void activateBoyPhoto()
	{
		photoTex = boyPhotoTex;
	}
	
	// At the last stage the second paper is shown as the whole article.
	public virtual void activateLetter()
	{
		paperTwoTex = letterTex;
	}
	
	public virtual void OnGUI()
	{
		if (fade)
		{
			GUI.color = Color.white;
			// The picture fades in over the first second and stays until reset.
			Color temp = GUI.color;
			temp.a = Mathf.Lerp(0, 1, Time.time - StartTime);
			GUI.color = temp;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), picture);
		}
	}
	public virtual void Main(){}
}
