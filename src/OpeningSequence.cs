/*
 * Plays the opening cutscene and its screen fade. The launch coroutine hides the player, bag and
 * girl, switches to the cutscene camera and plays "RoomOpening". It then walks through timed
 * narration clips and subtitles before handing control back and calling launch on the Training
 * component of "Fader". StartTime and the blend and block flags are shared state: blendIn or
 * obscure set them, Update clears blend, and OnGUI draws the full-screen texture from them each
 * frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OpeningSequence : MonoBehaviour {
	
	/// <summary>
	/// Shared by blendIn and obscure, so calling either one restarts the timing used by both the
	/// fade and Update's 3-second cutoff.
	/// </summary>
	private float StartTime;	
	public Texture2D theTexture;	
	public bool blend;
	public bool block;
	public GameObject bag;
	public GameObject girl;
	public Camera mainCam;
	public Camera cutsceneCam;
	public Transform startingPos;
	public GameObject playerObject;
	public GUITexture moveJoypayd;
	public GUITexture lookJoypayd;
	public GUITexture crouchBtn;
	public GUITexture inventoryBtn;
	public AudioClip cs1a;
	public AudioClip cs1a2;
	public AudioClip cs1b;
	public AudioClip cs1b2;
	public AudioClip cs1c;
	public AudioClip cs1d;
	public AudioClip cs1e;
	
	/// <summary>
	/// The four on-screen controls are hidden here, and launch does not turn them back on.
	/// </summary>
	public virtual void  Start (){
		blend = false;
		moveJoypayd.enabled = false;
		lookJoypayd.enabled = false;
		crouchBtn.enabled = false;
		inventoryBtn.enabled = false;
	}
	
	public virtual void  blendIn (){
		StartTime = Time.time;
		blend = true;
	}
	
	public virtual void  obscure (){
		StartTime = Time.time;
		block = true;
	}
	
	/// <summary>
	/// StartTime starts at 0, so this also runs before any blendIn. It clears blend only after 3 s,
	/// a second later than the 2 s fade in OnGUI, so for the last second a fully transparent
	/// texture is drawn.
	/// </summary>
	public virtual void  Update (){
		if ((Time.time - StartTime) >= 3) {
			blend = false;
		}
	}
	
	public virtual void  OnGUI (){
		if (blend) {
			GUI.color = Color.white;
			Color fadeColor = GUI.color;
			// Lerp clamps its factor to 0..1. At 1 s after blendIn the alpha is Lerp(1, 0, 0.5) =
			// 0.5, and from 2 s onward it stays at 0.
			fadeColor.a = Mathf.Lerp (1, 0, (Time.time - StartTime) / 2);
			GUI.color = fadeColor;
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), theTexture);
		}		
		// This draw takes whatever GUI.color is current. If blend is also true, it uses the faded
		// colour left by the branch above, not full white.
		if (block) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), theTexture);}
	}
	
	/// <summary>
	/// Meant to run as a coroutine, since the waits only pause execution when Unity steps it.
	/// </summary>
	public virtual IEnumerator  launch (){
		// Moves "First Person Controls", a different object from "First Person Controller", whose
		// PlayerCollisions is disabled next.
		GameObject.Find ("First Person Controls").transform.position = startingPos.transform.position;
		GameObject.Find ("First Person Controls").transform.rotation = startingPos.transform.rotation;
		(GameObject.Find ("First Person Controller").GetComponent (typeof(PlayerCollisions)) as PlayerCollisions).enabled = false;
		(GameObject.Find ("First Person Controller").GetComponent (typeof(PlayerCollisions)) as PlayerCollisions).mouseActive = false;
		bag.SetActiveRecursively (false);
		girl.SetActiveRecursively (false);
		mainCam.enabled = false;
		cutsceneCam.enabled = true;		
		playerObject.active = false;
		cutsceneCam.animation.Play ("RoomOpening");
		// The fade starts together with the camera animation, so the first 2 s of the cutscene
		// appear out of the texture.
		blendIn ();
		// The waits add up to 30.5 seconds from blendIn to the handover: 1 + 3 + 3.5 + 1.5 + 6.5 +
		// 3.5 + 1 + 4.5 + 3 + 3.
		yield return new WaitForSeconds(1);
		(GameObject.Find ("Main Camera").GetComponent (typeof(AudioSource)) as AudioSource).PlayOneShot (cs1a);
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).enabled = true;
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).text = "First time back at Mountview... ";
		
		yield return new WaitForSeconds(3);
		(GameObject.Find ("Main Camera").GetComponent (typeof(AudioSource)) as AudioSource).PlayOneShot (cs1a2);
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).text = "...my mum couldn't believe this was actually my idea.... ";
		
		// The subtitle is hidden for the 1.5 s wait below and the later 1 s wait, giving a pause
		// between the parts of the narration.
		yield return new WaitForSeconds(3.5f);
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).enabled = false;
		
		yield return new WaitForSeconds(1.5f);
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).enabled = true;
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).text = "Everything is exactly as it was when I used to \n spend my summers here as a little girl... ";
		(GameObject.Find ("Main Camera").GetComponent (typeof(AudioSource)) as AudioSource).PlayOneShot (cs1b);
		yield return new WaitForSeconds(6.5f);
		(GameObject.Find ("Main Camera").GetComponent (typeof(AudioSource)) as AudioSource).PlayOneShot (cs1b2);
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).text = "...the house, the village, this room.... ";
		
		yield return new WaitForSeconds(3.5f);
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).enabled = false;
		yield return new WaitForSeconds(1);
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).enabled = true;
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).text = "...lately this strange feeling has been haunting me.... ";
		(GameObject.Find ("Main Camera").GetComponent (typeof(AudioSource)) as AudioSource).PlayOneShot (cs1c);
		yield return new WaitForSeconds(4.5f);
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).text = "...the memory of something reaching out to me... ";
		(GameObject.Find ("Main Camera").GetComponent (typeof(AudioSource)) as AudioSource).PlayOneShot (cs1d);
		yield return new WaitForSeconds(3);
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).text = "...from this place. ";
		(GameObject.Find ("Main Camera").GetComponent (typeof(AudioSource)) as AudioSource).PlayOneShot (cs1e);
		// After the last line, PlayerCollisions is switched back on with gameMode "Main" and mouse
		// input enabled. Then everything hidden in the opening steps is restored.
		yield return new WaitForSeconds(3);
		(GameObject.Find ("First Person Controller").GetComponent (typeof(PlayerCollisions)) as PlayerCollisions).enabled = true;
		(GameObject.Find ("First Person Controller").GetComponent (typeof(PlayerCollisions)) as PlayerCollisions).gameMode = "Main";
		(GameObject.Find ("First Person Controller").GetComponent (typeof(PlayerCollisions)) as PlayerCollisions).mouseActive = true;
		bag.SetActiveRecursively (true);
		girl.SetActiveRecursively (true);
		mainCam.enabled = true;
		cutsceneCam.enabled = false;		
		// The player object is reactivated before its FirstPersonControl is enabled.
		playerObject.active = true;
		(playerObject.GetComponent (typeof(FirstPersonControl)) as FirstPersonControl).enabled = true;
		(GameObject.Find ("SequenceText").GetComponent (typeof(GUIText)) as GUIText).enabled = false;
		// A 2 s gap follows the handover to the player before the training sequence starts.
		yield return new WaitForSeconds(2);
		(GameObject.Find ("Fader").GetComponent (typeof(Training)) as Training).launch ();		
	}
	
	public virtual void  Main (){}
}
