/*
 * Runs the title screen with Unity's immediate-mode GUI. Start resets the panel flags, hides the
 * system cursor, tints the title, starts the Fader blend-in and fills the help and credits
 * strings. OnGUI then redraws each frame whichever of the menu, help or credits panels has its
 * flag set, and a Done button returns to the menu. Menu buttons clear showingMenu and start
 * coroutines that fade out and then load, continue or quit. Setting gameStarted on MenuSequence
 * makes that script play its zoom-out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
	public GUISkin menuSkin;
	public float areaWidth, areaHeight;
	public float buttonWidthScale, buttonHeightScale;
	public float buttonsOffsetX, buttonsOffsetY;	
	
	public bool showingMenu, showHelp, showCredits;
	public string menuText, credits;
	
	public Color col;
	
	public string mouseMode;
	public Texture cursorStandard, cursorPickup, cursorImage;
	
	public virtual void Awake ()
	{
	}

	public virtual void Start ()
	{
		// Forces the menu visible and both panels hidden, whatever the inspector holds.
		showingMenu = true;
		showHelp = false;
		showCredits = false;
		
		Screen.showCursor = false;
		
		GameObject.Find("Title").GetComponent<GUIText>().material.color = col;
		
		mouseMode = "standard";
		
		GameObject.Find("Fader").GetComponent<OpeningSequence>().blendIn();
	
		setMenuText();
		setCredits();
	}

	public virtual void Update ()
	{
	}
	
	public virtual void OnGUI ()
	{
		GUI.skin = menuSkin;

		float menuOffsetX = 0f;
		float menuOffsetY = 0f;
		
		Vector3 mousePos = Input.mousePosition;
		Rect topLeft;
		
		if(showingMenu)
		{
			
			// The area is a fraction of the screen: at 1280x720 with scales 4 and 2 it is 320x360.
			areaWidth  = Screen.width / buttonWidthScale;
			areaHeight = Screen.height / buttonHeightScale;
			
			// Centres the area on a fractional screen point: an X offset of 0.5 at 1280 gives 640
			// - 160 = 480.
			menuOffsetX = Screen.width * buttonsOffsetX - areaWidth * 0.5f;
			menuOffsetY = Screen.height * buttonsOffsetY - areaHeight * 0.5f;
			
			// Each button is a sixth of the area height, so 360 gives 60. This writes into the
			// shared skin asset each frame.
			menuSkin.button.fixedHeight = areaHeight / 6;
			menuSkin.button.fixedWidth = areaWidth;
		
			GUILayout.BeginArea(new Rect(menuOffsetX,menuOffsetY,areaWidth,areaHeight));
			
				if(GUILayout.Button("New Game")) 
				{
					// Hiding the menu before the coroutine starts keeps it from being clicked
					// again on later frames.
					showingMenu = false;
					StartCoroutine(startGame(0));
				}
			
				// The key is checked only after a click, so Continue is always drawn. Before any
				// New Game it does nothing and the menu stays.
				if(GUILayout.Button("Continue") && PlayerPrefs.HasKey ("SaveGame")) 
				{
					showingMenu = false;
					StartCoroutine(startGame(1));
				}
				
				if(GUILayout.Button ("Quit"))
				{
					showingMenu = false;
					StartCoroutine(Quit());
				}
			
			GUILayout.EndArea();
		}
		
		if(showHelp)
		{
			topLeft = new Rect(Screen.width * 0.25f, Screen.height * 0.35f, 
								Screen.width * 0.5f, Screen.height * 0.5f);
			
			
			
			GUILayout.BeginArea(topLeft);
			
			// Box coordinates are local to the area, so (0,0) is the panel's top-left.
			GUI.Box (new Rect(0,0,Screen.width * 0.5f,Screen.height * 0.5f),menuText);
			
			// Done sits 40% across and 85% down the panel.
			if(GUI.Button (new Rect(topLeft.width * 0.4f,topLeft.height * 0.85f,
								topLeft.width * 0.125f,topLeft.height * 0.1f),"Done"))
			{
				showingMenu = true;
				showHelp = false;
				showCredits = false;
			}
				
			GUILayout.EndArea();
		}
		
		if(showCredits)
		{
			topLeft = new Rect(Screen.width * 0.25f, Screen.height * 0.35f, 
								Screen.width * 0.5f, Screen.height * 0.35f);
			
			
			
			GUILayout.BeginArea(topLeft);
			
			GUI.Box (new Rect(0,0,Screen.width * 0.5f,Screen.height * 0.5f),credits);
			
			if(GUILayout.Button("Done")) 
			{
				showingMenu = true;
				showHelp = false;
				showCredits = false;
			}
			
			GUILayout.EndArea();
		}
	}
	
	public virtual IEnumerator startGame(int mod)
	{
		// Mode 0 fades, waits 1 s, stores SaveGame so Continue works later, then loads "scene 2".
		// An exception from SetInt is dropped so the load still runs. Other modes do nothing.
		if(mod == 0)
		{
			GameObject.Find("MenuCamera").GetComponent<MenuSequence>().gameStarted = true;
		
			string level = null;
			GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
			yield return new WaitForSeconds(1);
		
			level = "scene 2";
		
			try 
			{
				PlayerPrefs.SetInt ("SaveGame",1);
			} catch (System.Exception) 
			{
			
			}
		
			Application.LoadLevel(level);
		}
		else if(mod == 1)
		{
			GameObject.Find("MenuCamera").GetComponent<MenuSequence>().gameStarted = true;
			
			// Continue waits before fading and then hands over to the Levels coroutine, which runs
			// on that component.
			yield return new WaitForSeconds(1);
			GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
			GameObject.Find("Transitioner").GetComponent<Levels>().StartCoroutine(GameObject.Find("Transitioner").GetComponent<Levels>().ContinueLevel());
		}
	}
	
	public virtual void setMenuText()
	{
		// Tab runs indent each action under its key.
		menuText = "Controls: \n\n W/A/S/D:\n\t\t\t\t\t\t\t\t\t\tMovement " +
					"\n Space Bar:\n\t\t\t\t\t\t\t\t\t\tCrouch " +
					"\n Left Mouse Click:\n\t\t\t\t\t\t\t\t\t\tExamine " +
					"\n Right Mouse Click/ E:\n\t\t\t\t\t\t\t\t\t\tPick-Up/ Use " +
					"\n Middle Mouse Click / Return:\n\t\t\t\t\t\t\t\t\t\tInventory " +
					"\n Escape / H:\n\t\t\t\t\t\t\t\t\t\tControls/ Hints / Quit";
	}
	
	public virtual void setCredits()
	{
		credits =  "\n Thanks for downloading MoutnView Creek (The Prelude). " +
						"\n Game written, programmed, modelled " +
						"\n and animated by Sam Porter. " +
						"\n " +
						"\n Contact: s_porter@mail.example " +
						"\n";
	}
	
	public virtual IEnumerator Quit()
	{
		GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
		// The 2 s wait lets the fade play before quitting.
		yield return new WaitForSeconds(2);
		
		Application.Quit();
	}
	
	public virtual void Main()
	{
	}
}
