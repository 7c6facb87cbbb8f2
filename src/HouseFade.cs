/*
 * Draws a full-screen texture over the view in timed stages selected by flags. fadeIn ramps it
 * from clear to opaque, fadeOut and beginLevel ramp it from opaque to clear, and obscure draws it
 * solid. Update acts once per 3 s window measured from StartTime. When a fade ends it can switch
 * to the appear stage if activateReappear is set. In the two house scenes it also starts the
 * HousePuzzles performAction coroutine with the action chosen by setAction.
 */
using UnityEngine;

[System.Serializable]
public class HouseFade : MonoBehaviour
{
	public Texture2D theTexture;
	public AudioClip stairs;
	public AudioClip tumble;
	/// <summary>
	/// Time of the last stage start or reset. OnGUI measures alpha from it and Update measures the
	/// 3 s window from it.
	/// </summary>
	float StartTime;
	public bool fade;
	public bool appear;
	public bool obscure;
	public bool begin;
	public bool activateReappear;
	public bool actionPerformed;
	public string action;

	
	
	public virtual void Start()
	{
		fade = false;
		appear = false;
		obscure = false;
		actionPerformed = false;
		begin = false;
		action = string.Empty;
	}
	
	public virtual void fadeIn()
	{
		StartTime = Time.time;
		fade = true;
	}
	public virtual void beginLevel(){
		StartTime = Time.time;
		obscure = false;
		begin = true;
	}
	
	public virtual void fadeOut()
	{
		StartTime = Time.time;
		obscure = false;
		appear = true;
	}
	
	public virtual void reset()
	{
		fade = false;
		begin = false;
		StartTime = Time.time;
	}
	
	public virtual void Update()
	{
		// reset moves StartTime forward after each window, so this block runs once per 3 s rather
		// than on every later frame.
		if (Time.time - StartTime >= 3)
		{
			if (fade)
			{
				// Switching to appear and then calling reset restarts the clock, so the screen
				// fades back during the next window. Without activateReappear the overlay just
				// stops being drawn once reset clears fade.
				if (activateReappear)
				{
					fade = false;
					appear = true;
				}
				
				if (Application.loadedLevelName == "house (child)" || Application.loadedLevelName == "house (girl)")
				{
					((HousePuzzles) GameObject.Find("House").GetComponent(typeof(HousePuzzles))).StartCoroutine_Auto(((HousePuzzles) GameObject.Find("House").GetComponent(typeof(HousePuzzles))).performAction(action));
				}
				
			}
			else if (appear)
			{
				appear = false;
				actionPerformed = false;
			}
			// reset clears fade and begin but leaves obscure untouched.
			reset();
		}
	}
	
	public virtual void OnGUI()
	{
		if (fade)
		{
			GUI.color = Color.white;
			// Lerp clamps its t to 0..1, so the overlay is fully opaque 1 s after fadeIn and stays
			// so until the 3 s check. For example, 0.5 s in gives alpha 0.5.
			float a = Mathf.Lerp(0, 1, Time.time - StartTime);
			Color temp = GUI.color;
			temp.a = a;
			GUI.color = temp;
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
			
		}
		if (appear)
		{
			
			GUI.color = Color.white;
			float a = Mathf.Lerp(1, 0, Time.time - StartTime);
			Color temp = GUI.color;
			temp.a = a;
			GUI.color = temp;
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
		}
		
		
		if (obscure)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
		}
		
		if (begin)
		{
			GUI.color = Color.white;
			// begin fades from opaque to clear over 1 s, and Update clears it at the 3 s mark.
			float a = Mathf.Lerp(1, 0, Time.time - StartTime);
			Color temp = GUI.color;
			temp.a = a;
			GUI.color = temp;
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
		}
	}
	
	/// <summary>
	/// Maps a clicked place to the action name later passed to performAction. It plays the stairs
	/// clip, or the tumble clip for FloorHole, on the Main Camera's AudioSource; any other place
	/// clears action and plays nothing.
	/// </summary>
	public virtual void setAction(string place)
	{
		if (place == "DoorHole")
		{
			action = "crawl";	
			((AudioSource) GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(stairs);
		}
		else if (place == "BasementStairs")
		{
			action = "walkToBasement";	
			((AudioSource) GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(stairs);
		}
		else if (place == "GroundStairsBase")
		{
			action = "walkUpstairs";	
			((AudioSource) GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(stairs);
		}
		else if (place == "StairsTop")
		{
			action = "walkDownstairs";	
			((AudioSource) GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(stairs);
		}
		else if (place == "FloorHole")
		{
			action = "jumpDown";
			((AudioSource) GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(tumble);
		}
		else action = string.Empty;
	}
	public virtual void Main(){}
}
