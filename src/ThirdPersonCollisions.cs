using System.Collections;
using UnityEngine;

[System.Serializable]
public class ThirdPersonCollisions : MonoBehaviour
{
	public string mouseMode; // "standard" lets taps through; "wait" holds them while a move fades.
	public GUIStyle hintStyle;
	public float singleTapWaitTime;
	public int rayLenght; // Modifies length of raycast.
	public bool showHelp; // Toggle for in-game help text.
	private bool doubleTap;
	
	public virtual void Start()
	{
		this.mouseMode = "standard";
		this.rayLenght = 8;
		this.showHelp = false;
		doubleTap = false;
	}
	
	public virtual void Update()
	{
		RaycastHit hit = default(RaycastHit);
		// No taps while a move fades, while the hints show or while a cutscene camera renders.
		if (Input.touchCount > 0 && this.mouseMode == "standard" && !this.showHelp && Camera.main != null)
		{
			Touch touch = Input.GetTouch(0);
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
			if (Physics.Raycast(ray, out hit, this.rayLenght) && touch.phase == TouchPhase.Ended)
			{
				if (touch.tapCount == 1)
				{
					// A double tap with no single tap pending leaves nothing to cancel.
					this.doubleTap = false;
					this.StartCoroutine_Auto(this.processSingleTouch(hit));
				}
				if (touch.tapCount == 2)
				{
					// Cancels the caption of the pending single tap.
					this.doubleTap = true;
					((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
					((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = false;
					this.processDoubleTouch(hit);
				}
			}
		}
		// The Escape key (Android back button) opens the hint screen.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			this.showHelp = true;
		}
	}
	
	public virtual void OnGUI()
	{
		if (this.showHelp)
		{
			float GUIWi = Screen.width * 0.8F;
			float GUIHe = Screen.height * 0.8F;
			float GUIWiSpacer = Screen.width * 0.1F;
			float GUIHeSpacer = Screen.height * 0.1F;
			Rect viewWindow = new Rect(GUIWiSpacer, GUIHeSpacer, GUIWi, GUIHe);
			GUILayout.BeginArea(viewWindow);
			this.hintStyle.padding.left = Screen.width / 8;
			GUI.Box(new Rect(0, 0, viewWindow.width, viewWindow.height), ((HousePuzzles)GameObject.Find("House").GetComponent(typeof(HousePuzzles))).getHint(), this.hintStyle);
			if (GUI.Button(new Rect(viewWindow.width * 0.4F, viewWindow.height * 0.8F, viewWindow.width * 0.2F, viewWindow.height * 0.1F), "Done"))
			{
				this.showHelp = false;
			}
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Waits singleTapWaitTime so that a second tap can cancel the caption, as PlayerCollisions
	/// does.
	/// </summary>
	public virtual IEnumerator processSingleTouch(RaycastHit hit)
	{
		yield return new WaitForSeconds(this.singleTapWaitTime);
		if (!this.doubleTap)
		{
			((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
			((HouseCaptions)GameObject.Find("Caption").GetComponent(typeof(HouseCaptions))).setMessage(hit.collider.gameObject.name);
			((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = true;
		}
		else
		{
			this.doubleTap = false;
		}
	}
	
	public virtual void processDoubleTouch(RaycastHit hit)
	{
		GameObject thing = hit.collider.gameObject;
		// A key goes into use and leaves the scene.
		if (thing.tag == "Collectible")
		{
			((HouseInUseIcon)GameObject.Find("InUseIcon").GetComponent(typeof(HouseInUseIcon))).itemInUse = thing.name;
			Destroy(thing);
		}
		// A door tries the key in use.
		if (thing.tag == "Puzzle")
		{
			((HousePuzzles)GameObject.Find("House").GetComponent(typeof(HousePuzzles))).StartCoroutine_Auto(((HousePuzzles)GameObject.Find("House").GetComponent(typeof(HousePuzzles))).unlockDoors(thing.name));
		}
		// A place fades out and moves the character; performAction gives the taps back.
		if (thing.tag == "Movable")
		{
			((HouseFade)GameObject.Find("Fader").GetComponent(typeof(HouseFade))).setAction(thing.name);
			((HouseFade)GameObject.Find("Fader").GetComponent(typeof(HouseFade))).fadeIn();
			this.mouseMode = "wait";
		}
	}
	public virtual void Main(){}
}
