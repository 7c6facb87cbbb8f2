/*
 * Moves the player through the game's scenes using a single stage number stored in PlayerPrefs
 * under "SaveGame". NextLevel starts the Fader's HouseFade fade, advances the stage number and
 * loads the scene for the new stage. ContinueLevel does the same fade but reloads the scene for
 * the stage already stored, without advancing it. When a scene starts, Start runs SetUpLevel,
 * which reads the same number and rebuilds that stage's puzzle state by finding scene objects by
 * name and setting flags on components such as Puzzles, Captions and PlayerCollisions. The value
 * must be saved before a load, because the next scene reads it in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Levels : MonoBehaviour
{
	/// <summary>
	/// Played together with the "hint2" caption at the end of the stage 3 setup.
	/// </summary>
	public AudioClip hint2;
	/// <summary>
	/// Played together with the "hint3" caption at the end of the stage 9 and stage 10 setups.
	/// </summary>
	public AudioClip hint3;
	/// <summary>
	/// Saved stage as read in Start, 0 when no save exists. SetUpLevel reads PlayerPrefs again
	/// instead of using this field, and it treats a missing key as 1.
	/// </summary>
	public int currLevel;
	
    /// <summary>
    /// Runs when each scene loads, so every scene holding this component rebuilds its state from
    /// the saved stage.
    /// </summary>
    public virtual void Start ()
	{
		if (PlayerPrefs.HasKey ("SaveGame")) 
			currLevel = PlayerPrefs.GetInt ("SaveGame");
		else
			currLevel = 0;
			
		print(Application.loadedLevelName);
		print(currLevel);
		
		// Started as a coroutine so the waits inside SetUpLevel spread the setup over several
		// seconds while the scene keeps running.
		StartCoroutine(SetUpLevel());
	}
	
	
	// save level
	public virtual void SaveLevel (int pref)
	{
		// Writes the value as given, with no range check. NextLevel later treats anything outside
		// 1..12 as a new game and resets it to 1.
		PlayerPrefs.SetInt ("SaveGame", pref);
	}
	
	// next level
	public virtual IEnumerator NextLevel ()
	{
		string level = null;
		int prefs;
		
		// The Fader object must carry a HouseFade component. The one-second wait below lets the
		// fade play before the scene changes.
		GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
		
		yield return new WaitForSeconds (1);
		
		if (PlayerPrefs.HasKey ("SaveGame")) 
			prefs = PlayerPrefs.GetInt ("SaveGame");
		else
			prefs = 0;
    
        // Stage transitions: missing or out of range goes to 1 in "scene 2"; 1→2 "house (intro)";
        // 2→3 "scene 2"; 3→8 and 6→8 "house (child)"; 5→7 "house (child)"; 7→9 and 8→10 "scene 2";
        // 9 or 10→11 "house (girl)"; 11→12 "scene 2".
        if ( prefs < 1 || prefs > 12) // if invalid number or no saved game
        {
            level = "scene 2";
			PlayerPrefs.SetInt ("SaveGame", 1);
        }    
        else if (prefs == 1) // first
        {
            level = "house (intro)";
            print("from level 1 to 2");
            PlayerPrefs.SetInt ("SaveGame", 2);
        }           
        else if (prefs ==  2) // reinitialised from boy's chest
        {
            level = "scene 2";
            print("from fb0 to room with pulled chest");
            PlayerPrefs.SetInt ("SaveGame", 3);
        }    
        else if (prefs == 3) // boy Found Chest
        {
            level = "house (child)";
            print("from level 3 to 4");
            // Stage 3 jumps straight to 8, the same result as stage 6. In this class, 5 and 6 are
            // written only through SaveLevel.
            PlayerPrefs.SetInt ("SaveGame", 8);
        }    
        else if(prefs == 4) // shouldnt get here
        {
            print("shouldnt be on this num");
        }    
        else if(prefs == 5) // boy found map
        {
            level = "house (child)";
            print("ONE FB1 BRANCH");
            PlayerPrefs.SetInt ("SaveGame", 7);
        }   
        else if(prefs == 6) // boy no go to attic       
        {
            level = "house (child)";
            print("ANOTHER FB1 BRANCH");
            PlayerPrefs.SetInt ("SaveGame", 8);
        }
        else if(prefs == 7) // first past attic
        {
            level = "scene 2";
            print("room in search for two papaers branch ONE");
            PlayerPrefs.SetInt ("SaveGame", 9);
        }
        else if(prefs == 8) // no past attic
        {
            level = "scene 2";
            print("room in search for two papaers branch TWO");
            PlayerPrefs.SetInt ("SaveGame", 10);
        }
        else if(prefs == 9 || prefs == 10) // FB2
        {
            level = "house (girl)";
            print("FB2");
            PlayerPrefs.SetInt ("SaveGame", 11);
        }
        else if(prefs == 11) // final
        {
            level = "scene 2";
            print("final room");
            PlayerPrefs.SetInt ("SaveGame", 12);
        }    
        else
            print("invalid level number saved!");    
        
		// The new stage is already saved at this point, so SetUpLevel in the loaded scene reads
		// the advanced value.
		Application.LoadLevel (level);
	}

	// customised level settings
	public virtual IEnumerator SetUpLevel ()
	{
		int prefs;
		
		// Runs for every stage, including values that match none of the branches below, such as 2.
		GameObject.Find("Fader").GetComponent<OpeningSequence>().blendIn();		
		
		// Defaults to 1 rather than NextLevel's 0, so a game with no save is set up as the intro
		// stage.
		if (PlayerPrefs.HasKey ("SaveGame")) 
			prefs = PlayerPrefs.GetInt ("SaveGame");
		else
			prefs = 1;
		
		if(prefs == 1)
		{
			// Stage 1: inventory mode, then the opening sequence. The coroutine is started on
			// OpeningSequence, so it runs on that component rather than on this one.
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().gameMode = "Inventory";
			GameObject.Find("Fader").GetComponent<OpeningSequence>().StartCoroutine(GameObject.Find("Fader").GetComponent<OpeningSequence>().launch());
		}
		else if(prefs == 3)
		{
			// Stage 3 returns to the room with the chest already solved. The spawn is moved to
			// CentrePos and first-person control is turned on.
			GameObject.Find("PlayerSpawn").transform.position = GameObject.Find("CentrePos").transform.position;
			GameObject.Find("PlayerSpawn").transform.rotation = GameObject.Find("CentrePos").transform.rotation;
			GameObject.Find("Player").GetComponent<FirstPersonControl>().enabled = true;
			
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().gameMode = "Main";
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().mouseEnable();
			GameObject.Find("itemIcon").GetComponent<inUseIcon>().enable();
					
			// Marks the chest as pulled and the key as used, and destroys the key object, so the
			// chest puzzle cannot be replayed.
			GameObject.Find("Caption").GetComponent<Puzzles>().chestPulled = true;
			GameObject cl = GameObject.Find("chest");
			cl.animation.Play("chestPullOut");
			GameObject.Find("chestCase").tag = "Puzzle";
			Destroy(GameObject.Find("smallKey"));
			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
			
			GameObject.Find("Photo (Girl)").tag = "Collectible";
			GameObject.Find("Fader").GetComponent<FadeTexture>().activateBoyPhoto();
			
			// The one-second gaps let the chest's pull-out animation play before the open
			// animation starts.
			yield return new WaitForSeconds(1);
			
			GameObject.Find("Caption").GetComponent<Puzzles>().chestOpened = true;
			GameObject ch = GameObject.Find ("chest");
			ch.animation.Play("chestOpen");
			
			yield return new WaitForSeconds(1);
			
			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true;
			GameObject.Find("ruler").tag = "Collectible";
			// The touch controls are shown only after the chest has opened.
			GameObject.Find("CrouchBtn").guiTexture.enabled = true;
			GameObject.Find("RightTouchPad").guiTexture.enabled = true;
			GameObject.Find("LeftTouchPad").guiTexture.enabled = true;
			
			yield return new WaitForSeconds(2);
			
			// About four seconds after setup began, the hint sound plays and its caption shows for
			// a timed period.
			GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(hint2);
			GameObject.Find("Caption").GetComponent<Captions>().StartCoroutine(GameObject.Find("Caption").GetComponent<Captions>().setMessage("hint2"));
			GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
			GameObject.Find("Caption").GetComponent<Captions>().startTimer(6);
		}
		else if(prefs == 7 || prefs == 8)
			GameObject.Find("House").GetComponent<HousePuzzles>().StartCoroutine(GameObject.Find("House").GetComponent<HousePuzzles>().introAnimBoy());
		
		// search for two paper session part one	
		else if(prefs == 9)		
		{
			// Stage 9, the first paper search. It uses the same spawn and control setup as stage
			// 3.
			GameObject.Find("itemIcon").GetComponent<inUseIcon>().enable();
			
			GameObject.Find("PlayerSpawn").transform.position = GameObject.Find("CentrePos").transform.position;
			GameObject.Find("PlayerSpawn").transform.rotation = GameObject.Find("CentrePos").transform.rotation;
			GameObject.Find("Player").GetComponent<FirstPersonControl>().enabled = true;
			
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().gameMode = "Main";
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().mouseEnable();
			
			print("search for paper part");
			// Not awaited. loadRoomConditionsOne runs alongside this coroutine with its own
			// one-second wait, restoring the chest and collectibles.
			StartCoroutine(loadRoomConditionsOne());
			
			yield return new WaitForSeconds(1);
			
			// After one second, the Puzzles flags are set to the solved state again and the glue
			// becomes collectible.
			GameObject.Find("Caption").GetComponent<Puzzles>().photoReplace();
			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true;
			
			GameObject.Find ("glue").tag = "Collectible";
			GameObject.Find("CrouchBtn").guiTexture.enabled = true;
			GameObject.Find("RightTouchPad").guiTexture.enabled = true;
			GameObject.Find("LeftTouchPad").guiTexture.enabled = true;
			
			yield return new WaitForSeconds(2);
			
			GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(hint3);
			GameObject.Find("Caption").GetComponent<Captions>().StartCoroutine(GameObject.Find("Caption").GetComponent<Captions>().setMessage("hint3"));
			GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
			GameObject.Find("Caption").GetComponent<Captions>().startTimer(6);
		}
		
		// search for two paper session part two
		else if(prefs == 10)		
		{
			// Stage 10, the other paper search. It matches stage 9, and in addition the jewel box
			// is placed and shown already opened.
			GameObject.Find("itemIcon").GetComponent<inUseIcon>().enable();
			
			GameObject.Find("PlayerSpawn").transform.position = GameObject.Find("CentrePos").transform.position;
			GameObject.Find("PlayerSpawn").transform.rotation = GameObject.Find("CentrePos").transform.rotation;
			GameObject.Find("Player").GetComponent<FirstPersonControl>().enabled = true;
			
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().gameMode = "Main";
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().mouseEnable();
			
			StartCoroutine(loadRoomConditionsOne());
			
			GameObject.Find("jewel box").transform.position = GameObject.Find("JewelCasePosition").transform.position;
			
			// Each axis is multiplied by -0.4 in turn, which mirrors and shrinks the jewel. For
			// example, a scale of (1, 1, 1) becomes (-0.4, -0.4, -0.4). Each axis is reread after
			// the previous one is written, which gives the same result as scaling all three at
			// once.
			float a =  GameObject.Find("jewel").transform.localScale.x * -0.4f;
			Vector3 v = GameObject.Find("jewel").transform.localScale;
      		v.x =  a;
      		GameObject.Find("jewel").transform.localScale = v;
      		
      		
      		float b = GameObject.Find("jewel").transform.localScale.y * -0.4f;
      		Vector3 p = GameObject.Find("jewel").transform.localScale;
      		p.y =  b;
      		GameObject.Find("jewel").transform.localScale = p;
      		
      		
      		float c =  GameObject.Find("jewel").transform.localScale.z * -0.4f;
      		Vector3 m = GameObject.Find("jewel").transform.localScale;
      		m.z =  c;
      		GameObject.Find("jewel").transform.localScale = m;
			
			
			GameObject.Find("jewel").transform.position = GameObject.Find("JewelPosition").transform.position;
			GameObject.Find("jewel").transform.rotation = GameObject.Find("JewelPosition").transform.rotation;
			// After moving to JewelPosition, the jewel is parented to caseCover, so it follows
			// caseCover's transform from here on.
			GameObject.Find("jewel").transform.parent = GameObject.Find("caseCover").transform;
			
			GameObject.Find("Caption").GetComponent<Puzzles>().caseOpened = true;
			GameObject jc = GameObject.Find("jewel box");
			jc.animation.Play("openCaseCover");
			
			yield return new WaitForSeconds(1);
					
			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true;
			// Flags the case as both pulled and opened, so Puzzles treats the jewel box as done.
			GameObject.Find("Caption").GetComponent<Puzzles>().casePulled = true;
			GameObject.Find("Caption").GetComponent<Puzzles>().caseOpened = true;
			
			GameObject.Find ("glue").tag = "Collectible";
			GameObject.Find("CrouchBtn").guiTexture.enabled = true;
			GameObject.Find("RightTouchPad").guiTexture.enabled = true;
			GameObject.Find("LeftTouchPad").guiTexture.enabled = true;
			
			yield return new WaitForSeconds(2);
			
			GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(hint3);
			GameObject.Find("Caption").GetComponent<Captions>().StartCoroutine(GameObject.Find("Caption").GetComponent<Captions>().setMessage("hint3"));
			GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
			GameObject.Find("Caption").GetComponent<Captions>().startTimer();
		}
		
		else if(prefs == 11)
		{
			// Stage 11, the girl flashback: plays her intro and makes the torch and flare fully
			// opaque.
			GameObject.Find("House").GetComponent<HousePuzzles>().introAnimGirl();
			// Color is a struct, so it is copied, its alpha is changed, and it is assigned back.
			// Changing the copy alone would not affect the component.
			Color torchColor = GameObject.Find("House").GetComponent<HousePuzzles>().girlTorch.color;
			torchColor.a = 1;
			GameObject.Find("House").GetComponent<HousePuzzles>().girlTorch.color = torchColor;
			Color flareColor = GameObject.Find("House").GetComponent<HousePuzzles>().girlFlare.color;
			flareColor.a = 1;
			GameObject.Find("House").GetComponent<HousePuzzles>().girlFlare.color = flareColor;
			
		}
		
		else if(prefs == 12)
		{
			// Stage 12, the final room. It restores the room and jewel box as in stage 10, stops
			// the camera's audio, and then runs the ending.
			GameObject.Find("PlayerSpawn").transform.position = GameObject.Find("CentrePos").transform.position;
			GameObject.Find("PlayerSpawn").transform.rotation = GameObject.Find("CentrePos").transform.rotation;
			GameObject.Find("Player").GetComponent<FirstPersonControl>().enabled = true;
			
			StartCoroutine(loadRoomConditionsOne());
			
			GameObject.Find("Main Camera").GetComponent<AudioSource>().Stop();
			
			GameObject.Find("jewel box").transform.position = GameObject.Find("JewelCasePosition").transform.position;
			
			// Same mirroring of the jewel by -0.4 on each axis as in stage 10.
			float a =  GameObject.Find("jewel").transform.localScale.x * -0.4f;
			Vector3 v = GameObject.Find("jewel").transform.localScale;
      		v.x =  a;
      		GameObject.Find("jewel").transform.localScale = v;
      		
      		
      		
      		float b = GameObject.Find("jewel").transform.localScale.y * -0.4f;
      		Vector3 p = GameObject.Find("jewel").transform.localScale;
      		p.y =  b;
      		GameObject.Find("jewel").transform.localScale = p;
      		
      		
      		
      		float c =  GameObject.Find("jewel").transform.localScale.z * -0.4f;
      		Vector3 m = GameObject.Find("jewel").transform.localScale;
      		m.z =  c;
      		GameObject.Find("jewel").transform.localScale = m;
			
			
			GameObject.Find("jewel").transform.position = GameObject.Find("JewelPosition").transform.position;
			GameObject.Find("jewel").transform.rotation = GameObject.Find("JewelPosition").transform.rotation;
			GameObject.Find("jewel").transform.parent = GameObject.Find("caseCover").transform;
			
			GameObject.Find("Caption").GetComponent<Puzzles>().caseOpened = true;
			GameObject jb = GameObject.Find("jewel box");
			jb.animation.Play("openCaseCover");
			
			
			// placePaper runs right after the case opens, before the collectible items are removed
			// one second later.
			GameObject.Find("Caption").GetComponent<Puzzles>().placePaper();
			
			yield return new WaitForSeconds(1);
			// Removes every collectible used in the earlier stages, so only the final document
			// remains.
			Destroy(GameObject.Find ("ruler"));
			Destroy(GameObject.Find("glue"));
			Destroy(GameObject.Find ("Photo (Girl)"));
			Destroy(GameObject.Find ("paperTwo"));	
			Destroy(GameObject.Find ("paperOne"));
			
			// The ending state: game over is flagged, the paperTwo document is faded in on screen,
			// the caption is hidden, and the player is put in Document mode with a ray length of 1
			// and the mouse disabled.
			GameObject.Find("Caption").GetComponent<Puzzles>().gameOver = true;
			GameObject.Find("Fader").GetComponent<FadeTexture>().activateLetter();
			GameObject.Find("Fader").GetComponent<FadeTexture>().setPicture("paperTwo");
			GameObject.Find("Fader").GetComponent<FadeTexture>().fadeIn();
			GameObject.Find("Caption").GetComponent<Captions>().StartCoroutine(GameObject.Find("Caption").GetComponent<Captions>().setDocument("paperTwo"));
			GameObject.Find("Caption").GetComponent<GUIText>().enabled = false;
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().gameMode = "Document";
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().rayLenght = 1;
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().mouseDisable();
			GameObject.Find("Caption").GetComponent<Puzzles>().photoReplace();
			GameObject.Find("Caption").GetComponent<Puzzles>().fullArticleRead = true;
			
			// A second pass one second later, before setting the key flags again.
			yield return new WaitForSeconds(1);
			Destroy (GameObject.Find("paperOne"));
			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true;
			
			// The final thump comes four seconds after the document is shown.
			yield return new WaitForSeconds(4);
			GameObject.Find("Caption").GetComponent<Puzzles>().thump();
		}
		
	}// set up
	
	/// <summary>
	/// Restores the room as it is after the chest puzzle: chest pulled and opened, key gone, photo,
	/// ruler and paperTwo collectible. Stages 9, 10 and 12 all start it.
	/// </summary>
	public virtual IEnumerator loadRoomConditionsOne ()
	{
		GameObject.Find("Caption").GetComponent<Puzzles>().chestPulled = true;
		GameObject cs = GameObject.Find("chest");
		cs.animation.Play("chestPullOut");
		GameObject.Find("chestCase").tag = "Puzzle";
		Destroy(GameObject.Find("smallKey"));
		GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true;
		GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true;
		GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
		
		GameObject.Find("Photo (Girl)").tag = "Collectible";
		GameObject.Find("Fader").GetComponent<FadeTexture>().activateBoyPhoto();
		
		// Waits one second so the pull-out animation plays before the open animation.
		yield return new WaitForSeconds(1);
		
		GameObject.Find("Caption").GetComponent<Puzzles>().chestOpened = true;
		GameObject cz = GameObject.Find ("chest");
		cz.animation.Play("chestOpen");
		GameObject.Find("Caption").GetComponent<Puzzles>().paperTagChange();
		
		GameObject.Find("ruler").tag = "Collectible";
		GameObject.Find("paperTwo").tag = "Collectible";
		// paperTwo is moved to layer 9 when it becomes collectible.
		GameObject.Find("paperTwo").layer = 9;
		
		print("done collectible");
	}
		
	// save and continue game
	public virtual IEnumerator ContinueLevel ()
	{
		string level = null;
		int prefs;

		// Same fade and one-second delay as NextLevel before the stored stage is read.
		GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();		

		yield return new WaitForSeconds (1);

		if (PlayerPrefs.HasKey ("SaveGame")) 
			prefs = PlayerPrefs.GetInt ("SaveGame");
		else
			prefs = 0;
    
        // Each value reloads the scene that NextLevel opened when it stored that value. For
        // example, 8 reloads "house (child)" and 12 reloads "scene 2". 0 and 1 both restart at
        // stage 1, and values with no branch, such as 5, 6 or 13, only print a message.
        if ( prefs == 1 || prefs == 0) // if invalid number or no saved game
        {
            level = "scene 2";
			// Only a missing save (read as 0) changes the stored value here, to 1. Every other
			// branch writes back the value it read.
			PlayerPrefs.SetInt ("SaveGame", 1);
        }    
        else if (prefs == 2) // first
        {
            level = "house (intro)";
            print("from level 1 to 2");
            PlayerPrefs.SetInt ("SaveGame", 2);
        } 
        else if (prefs == 3) // boy Found Chest
        {
            level = "scene 2";
            print("from fb0 to room with pulled chest");
            PlayerPrefs.SetInt ("SaveGame", 3);
        }           
        else if (prefs ==  8) // reinitialised from boy's chest
        {
            level = "house (child)";
            print("from level 3 to 4");
            PlayerPrefs.SetInt ("SaveGame", 8);
        }    
        else if(prefs == 4) // shouldnt get here
        {
            print("shouldnt be on this num");
        }    
        else if(prefs == 7) // boy found map
        {
            level = "house (child)";
            print("ONE FB1 BRANCH");
            PlayerPrefs.SetInt ("SaveGame", 7);
        }   
        else if(prefs == 8) // boy no go to attic       
        {
            level = "house (child)";
            print("ANOTHER FB1 BRANCH");
            PlayerPrefs.SetInt ("SaveGame", 8);
        }
        else if(prefs == 9) // first past attic
        {
            level = "scene 2";
            print("room in search for two papaers branch ONE");
            PlayerPrefs.SetInt ("SaveGame", 9);
        }
        else if(prefs == 10) // no past attic
        {
            level = "scene 2";
            print("room in search for two papaers branch TWO");
            PlayerPrefs.SetInt ("SaveGame", 10);
        }
        else if(prefs == 11) // FB2
        {
            level = "house (girl)";
            print("FB2");
            PlayerPrefs.SetInt ("SaveGame", 11);
        }
        else if(prefs == 12) // final
        {
            level = "scene 2";
            print("final room");
            PlayerPrefs.SetInt ("SaveGame", 12);
        }    
        else
            print("invalid level number saved!");    
        Application.LoadLevel (level);
	}
}
