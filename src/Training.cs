/*
 * Runs a touch-control tutorial as a chain of phases. launch dims all three controls and starts
 * the Look phase. Update then moves from Look to Move when the first touch is dragged on the look
 * joypad, from Move to Crouch when it is dragged on the move joypad, and from Crouch to Final when
 * a touch ends on the crouch button. Each step stops the previous control's instructional
 * animation, raises it to desiredAlphaLevel, enables and animates the next control, and rewrites
 * the instruction text. The final phase runs as chained coroutines that reveal the inventory, hide
 * the instructions and start the first caption hint.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Training : MonoBehaviour {

	// script controlling training script for new levels triggerd by Training_Start.cs

	public Camera mainCam;
	public GUITexture moveJoypad;
	public GUITexture lookJoypad;
	public GUITexture crouchBtn; // crouch left invenlory right(suiting right handed people uses the rest of the texture not the btn )
	public GUITexture inventoryBtn;
	public float startingAlphaLevel;
	public float desiredAlphaLevel;
	public GUIText instructionsGUI;
	private string trainingText;
	public AudioClip hint1;
	// system phase
	public Phase trainingPhase;
	
	public void Start () {
	}
	
	// start when new level ready to load
	public void launch () {
		// Each control is enabled again only when its own phase begins, so the player sees one new
		// control at a time.
		moveJoypad.enabled = false;
		lookJoypad.enabled = false;
		crouchBtn.enabled = false;
		// make the joypads visible DEBUG Upon laucnh the joypads need to be set invisible in inspector
		Color tempColor = moveJoypad.color;
		tempColor.a = startingAlphaLevel;
		moveJoypad.color = tempColor;
		tempColor = lookJoypad.color;
		tempColor.a = startingAlphaLevel;
		lookJoypad.color = tempColor;
		tempColor = crouchBtn.color;
		tempColor.a = startingAlphaLevel;
		crouchBtn.color = tempColor;
		launchLookPhase();
		instructionsGUI.enabled = true;
	}
	
	public void Update () {
	//rendering touches for particles
		
		Touch tempTouch = new Touch();
		
		// Only the first touch is read; with no touches tempTouch stays a default Touch, and the
		// touchCount checks below skip it.
		if (Input.touchCount >0)
			tempTouch = Input.GetTouch(0);
		
		if (Input.touchCount > 0)
		{
			if (tempTouch.phase == TouchPhase.Moved)
			{
				// if look touched end fade in move
				if(trainingPhase == Phase.Look)
				{
					if(isTouchOnLook(tempTouch.position, mainCam))
					{
						launchMovePhase();
					}
				}
				// if move touched end fade in crouch
				else if(trainingPhase == Phase.Move)
				{
					if(isTouchOnMove(tempTouch.position, mainCam))
					{
						launchCrouchPhase();
					}
				}
			}
		}
		// Crouch advances on touch end rather than on a drag, matching its hold-down instruction.
		// The coroutine sets the phase to Final before its first yield, so a later ended touch
		// cannot start it twice.
		if(Input.touchCount > 0)
		{
			if(tempTouch.phase == TouchPhase.Ended)
			{
				if(trainingPhase == Phase.Crouch)
				{
					if(isTouchOnCrouch(tempTouch.position, mainCam))
					{
						StartCoroutine(launchFinalPhase());
					}
				}
			}
		}
	}
	
	public void  launchMovePhase ()
	{
		lookJoypad.animation.Stop();
		Color tempColor = lookJoypad.color;
		tempColor.a = desiredAlphaLevel;
		lookJoypad.color = tempColor;
		moveJoypad.enabled = true;
		trainingPhase = Phase.Move;
		moveJoypad.animation.Play("moveJoypadAnim");// instructional animation
		trainingText = "- Touch and drag the left corner to move - ";
		instructionsGUI.text = trainingText;
		
		
	}
	
	public void launchLookPhase ()
	{
		lookJoypad.enabled = true;
		trainingPhase = Phase.Look;
		lookJoypad.animation.Play("LookJoypadAnim");// instructional animation
		trainingText = "- Touch and drag the right corner to look around -";
		instructionsGUI.text = trainingText;
		

	}
	
	public void  launchCrouchPhase ()
	{
		moveJoypad.animation.Stop();
		Color tempColor = moveJoypad.color;
		tempColor.a = desiredAlphaLevel;
		moveJoypad.color = tempColor;
		crouchBtn.enabled = true; 
		tempColor = lookJoypad.color;
		tempColor.a = desiredAlphaLevel;
		lookJoypad.color = tempColor;
		trainingPhase = Phase.Crouch;
		crouchBtn.animation.Play("CrouchBtnAnim");// instructional animation
		trainingText = "- Hold down the crouch icon on the left to look under low items -";
		instructionsGUI.text = trainingText;
		
	}
	
	public IEnumerator launchFinalPhase()
	{
		crouchBtn.animation.Stop();
		Color tempColor = crouchBtn.color;
		tempColor.a = desiredAlphaLevel;
		crouchBtn.color = tempColor;
		trainingPhase = Phase.Final;
		trainingText = "- Tap on items of interest to inspect them, \ndouble tap to collect them or equip them from the Inventory -";
		instructionsGUI.text = trainingText;
		// The final instruction stays for six seconds before finish replaces it.
		yield return new WaitForSeconds(6);
		StartCoroutine(finish());
		
	}
	
	public IEnumerator finish()
	{
		trainingText = "- View the Inventory from the bag icon and \n review controls and hints from the phone's Back button - ";
		instructionsGUI.text = trainingText;
		inventoryBtn.enabled = true;
		// tell inventory to display on
		((inUseIcon)GameObject.Find("itemIcon").GetComponent(("inUseIcon"))).enable();
		yield return new WaitForSeconds(6);
		instructionsGUI.enabled = false;
		// One second after the instructions are hidden, hint1 plays on the Main Camera's
		// AudioSource, and the Caption object shows the hint1 message and starts its timer.
		yield return new WaitForSeconds(1);
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(hint1);
		GameObject.Find("Caption").GetComponent<Captions>().StartCoroutine(GameObject.Find("Caption").GetComponent<Captions>().setMessage("hint1"));
		GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
		GameObject.Find("Caption").GetComponent<Captions>().startTimer();
	}
	
	/// <summary>
	/// HitTest reports whether the screen point falls inside this GUITexture's on-screen rectangle
	/// as seen by cam.
	/// </summary>
	public bool isTouchOnMove(Vector2 touchPos, Camera cam)
	{
		return moveJoypad.HitTest(touchPos,cam);
	}
	
	public bool isTouchOnLook(Vector2 touchPos, Camera cam)
	{
		return lookJoypad.HitTest(touchPos,cam);
	}
	
	public bool isTouchOnCrouch(Vector2 touchPos, Camera cam)
	{
		return crouchBtn.HitTest(touchPos,cam);
	}
}
