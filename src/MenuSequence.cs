using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MenuSequence : MonoBehaviour
{
	public int camPos;
	public float StartTime;
	
	public bool gameStarted;
	
	public GUIText signature;
	
	public virtual void Start ()
	{
		gameStarted = false;
		
		StartTime = Time.time;
		
		camPos = 0;
		StartCoroutine(camSwitch(camPos));
	}
	
	public virtual void Update ()
	{
		if(!gameStarted)
		{
			if(Time.time - StartTime >=5)
			{
				// Shots 0 to 5 cycle every 5 seconds, and after 5 it wraps to 0.
				camPos = (camPos + 1) % 6;
				StartCoroutine(camSwitch(camPos));
				StartTime = Time.time;
			}
		}
		else if(camPos != 6)
		{
			// Shot 6 is the zoom-out. The modulo above never reaches it, so it plays only once the
			// game has started, and only once.
			camPos = 6;
			StartCoroutine(camSwitch(6));
		}
	}
	
	/// <summary>
	/// This restarts the 5-second timer for the current shot.
	/// </summary>
	public virtual void reset()
	{
		StartTime = Time.time;
	}
	
	public virtual IEnumerator camSwitch (int pos)
	{
		if(pos == 0)
		{	
			animation.Play ("MenuSide");
			// The caption only changes on shots 0, 2 and 5. The other shots keep the previous
			// caption.
			signature.text = "A game by Sam Porter";
		}
		else if(pos == 1)
		{
			animation.Play ("MenuWindow");
		}
		else if(pos == 2)
		{
			animation.Play ("MenuLetter");
			signature.text = "Voice by Lena Hart";
		}
		else if(pos == 3)
		{
			animation.Play ("MenuFace");
		}
		else if(pos == 4)
		{
			animation.Play ("MenuBooks");
		}
		else if(pos == 5)
		{
			animation.Play ("MenuBehind");
			signature.text = "A game by Sam Porter";
		}
		else if(pos == 6)
		{
			animation.Play ("MenuZoomOut");
			// The music fade starts half a second into the zoom-out, before New Game loads the
			// room one second after the click.
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(FadeMusic());
		}
	}
	
	public virtual IEnumerator FadeMusic()
	{
		AudioSource curMusic = (AudioSource)GetComponent(typeof(AudioSource));
		
		while(curMusic.volume > 0.1f)
		{
			curMusic.volume = Mathf.Lerp (curMusic.volume,0,Time.deltaTime);
			yield return null;
		}
		
		curMusic.volume = 0f;
	}
	
	public virtual void Main()
	{
	}
}
