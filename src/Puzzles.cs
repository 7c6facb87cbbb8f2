/*
 * Tracks puzzle progress in one room through shared boolean flags and a paper-fragment counter,
 * finding scene objects by name with GameObject.Find and retagging them as stages change. moveItem
 * handles pulling out containers and the bedroom door, while checkPuzzle matches the clicked
 * object against the equipped item. On a match it plays a sound or animation, clears the equipped
 * item and removes it from the inventory; on a mismatch wrongChoice shows a caption. Progress is
 * kept in the PlayerPrefs integer "SaveGame", which Start reads, getHint uses to pick a hint, and
 * the fade-and-load coroutines write before changing level.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Puzzles : MonoBehaviour {
	
	/// <summary>
	/// Count of paper pieces placed on the desk by checkPuzzle; checkFragments needs at least 2
	/// before gluing succeeds.
	/// </summary>
	public int paperFragments;
	
	/// <summary>
	/// Flags shared by all methods; Start sets them from the saved progress, and later calls check
	/// them to allow each step only once and in order.
	/// </summary>
	public bool chestPulled, chestOpened, casePulled, caseOpened,
	flashOneComplete, flashOneActivate, keyInserted, doorOpened, paperRead, fullArticleRead, gameOver;
	
	/// <summary>
	/// smallKey is revealed by afterDocAction, paperOne is moved or retagged by the photo and paper
	/// methods, and placePaper instantiates papModel.
	/// </summary>
	public GameObject smallKey, paperOne, papModel;
	/// <summary>
	/// Each clip is played once through the AudioSource on the object named "Main Camera".
	/// </summary>
	public AudioClip unlock, caseUnlock, bedroomOpen, drawUnlock, keyDrop, letterDrop, hint5;
	
	public virtual void Start(){
		// A save value below 3 clears every flag; 3 or higher starts with the chest pulled and
		// opened and the first flashback complete, so SaveGame 7 gives chestPulled true and
		// flashOneComplete true.
		if(PlayerPrefs.GetInt("SaveGame") < 3){
			chestPulled = false;
			chestOpened = false;
			casePulled = false;
			caseOpened = false;
			doorOpened = false;
			paperRead = false;
			flashOneActivate = false;
			flashOneComplete = false;
			keyInserted = false;
		}else{
			chestPulled= true;
			chestOpened = true;
			flashOneActivate = false;
			flashOneComplete = true;
			keyInserted = false;
		}
		
		// These resets run after either branch, so the case, door, paper and game-over state start
		// false on every load.
		casePulled = false;
		caseOpened = false;
		doorOpened = false;
		paperRead = false;
		paperFragments = 0;
		gameOver = false;
		fullArticleRead = false;
	}
	
	/// <summary>
	/// Coroutine that receives the name of the clicked object; the case wait below is why it
	/// yields.
	/// </summary>
	public virtual IEnumerator moveItem( string item ) {
				
		// Either half of the case triggers the pull, and casePulled limits it to one time; both
		// halves are then retagged "Puzzle".
		if( item == "caseCover" || item == "caseBase" )
			if( !casePulled ) {
				casePulled = true;
				var jc = GameObject.Find("jewel box");
				jc.animation.Play("pullCaseOut");
				GameObject.Find("caseBase").tag = "Puzzle";
				GameObject.Find("caseCover").tag = "Puzzle";
				// Waits 2 seconds after starting the pull animation before detaching the jewel box
				// from its parent.
				yield return new WaitForSeconds(2f);
				GameObject.Find("jewel box").transform.parent = null;
			}// If we did not pull the case out...
		
		// Same once-only pull for the chest, without a wait or a detach.
		if( item == "chestCase" || item == "chestPanel" )	
			if( !chestPulled ) {
				chestPulled = true;
				var chest = GameObject.Find("chest");
				chest.animation.Play("chestPullOut");
				GameObject.Find("chestCase").tag = "Puzzle";
				GameObject.Find("chestPanel").tag = "Puzzle";
			}// If we did not pull the case out...
		
		// The door opens only once gameOver is set; setting paperRead makes the next
		// afterDocAction fade out, reset the save to 0 and load level 0.
		if(item == "RoomDoor")
			
			if(gameOver == true && doorOpened == false){
			
				doorOpened = true;
				paperRead = true;
				GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(bedroomOpen);
				var bedroomDoor = GameObject.Find("door4");
				bedroomDoor.animation.Play("openDoor");
				
			}else{
				
				// The else belongs to the inner if, so any other door click, including after the
				// door is open, shows the "RoomDoor" caption on a timer.
				GameObject.Find("Caption").GetComponent<Captions>().StartCoroutine(GameObject.Find("Caption").GetComponent<Captions>().setMessage("RoomDoor"));
				GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
				GameObject.Find("Caption").GetComponent<Captions>().startTimer();
				
			}
		
	}// The moveItem function...
		
	/// <summary>
	/// item is the clicked object and inUse the equipped item's name; each check below runs on its
	/// own, and a known item with the wrong tool calls wrongChoice.
	/// </summary>
	public virtual void checkPuzzle( string item, string inUse ) {
		
		// The ruler retags the drawer "Drawer"; the string "null" is written to mark that nothing
		// is equipped, and the ruler is then removed and destroyed.
		if( item == "largeDrawer4" )
			if ( inUse == "ruler" ) {
			GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(drawUnlock);
			GameObject.Find("largeDrawer4").tag = "Drawer";
			GameObject.Find("itemIcon").GetComponent<inUseIcon>().itemInUse = "null";
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().inUse = "null";
			GameObject.Find("Inventory").GetComponent<Inventory>().removeItem("ruler");
			Destroy(GameObject.Find("ruler"));
			}else
				wrongChoice();
		
		// The key works only after the chest has been pulled and before it is open, so a second
		// try after opening goes to wrongChoice; chestCase below repeats this.
		if( item == "chestPanel" )
			if( inUse == "smallKey" && chestPulled == true && chestOpened == false ){
				chestOpened = true;
				var chest = GameObject.Find("chest");
				GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(unlock);
				chest.animation.Play("chestOpen");
				GameObject.Find("itemIcon").GetComponent<inUseIcon>().itemInUse = "null";
				GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().inUse = "null";
				GameObject.Find("Inventory").GetComponent<Inventory>().removeItem("smallKey");
				Destroy(GameObject.Find("smallKey"));
			}else
				wrongChoice();
		
		if( item == "chestCase" )
			if( inUse == "smallKey" && chestPulled == true && chestOpened == false ){
				chestOpened = true;
				var chest = GameObject.Find("chest");
				GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(unlock);
				chest.animation.Play("chestOpen");
				GameObject.Find("itemIcon").GetComponent<inUseIcon>().itemInUse = "null";
				GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().inUse = "null";
				GameObject.Find("Inventory").GetComponent<Inventory>().removeItem("smallKey");
				Destroy(GameObject.Find("smallKey"));
			}else
				wrongChoice();
		
		// The jewel snaps to JewelPosition and is parented to caseCover so it follows the cover as
		// it animates; unlike the key it is not destroyed.
		if( item == "caseCover" )
			if( inUse == "jewel" ) {
				caseOpened = true;
				GameObject.Find("jewel").transform.position = GameObject.Find( "JewelPosition" ).transform.position;
				GameObject.Find("jewel").transform.rotation = GameObject.Find( "JewelPosition" ).transform.rotation;
				GameObject.Find("jewel").transform.parent = GameObject.Find("caseCover").transform;
				GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(caseUnlock);
				var jc = GameObject.Find("jewel box");
				jc.animation.Play("openCaseCover");
				GameObject.Find("itemIcon").GetComponent<inUseIcon>().itemInUse = "null";
				GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().inUse = "null";
				GameObject.Find("Inventory").GetComponent<Inventory>().removeItem("jewel");
			}else
				wrongChoice();

		// Each paper copies position, rotation and scale from its marker, is parented to the desk,
		// is retagged "Puzzle" and adds one fragment; placing both gives a count of 2.
		if( item == "Desk" )
			if( inUse == "paperOne" ) {
				GameObject.Find("paperOne").transform.position = GameObject.Find("paperOnePosition").transform.position;
				GameObject.Find("paperOne").transform.rotation = GameObject.Find("paperOnePosition").transform.rotation;
				GameObject.Find("paperOne").transform.localScale = GameObject.Find("paperOnePosition").transform.localScale;
				GameObject.Find("paperOne").transform.parent = GameObject.Find("Desk").transform;
				GameObject.Find("itemIcon").GetComponent<inUseIcon>().itemInUse = "null";
				GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().inUse = "null";
				GameObject.Find("Inventory").GetComponent<Inventory>().removeItem("paperOne");
				GameObject.Find("paperOne").tag = "Puzzle";
				paperFragments ++;
			}else if( inUse == "paperTwo" ) {
				GameObject.Find("paperTwo").transform.position = GameObject.Find("paperTwoPosition").transform.position;
				GameObject.Find("paperTwo").transform.rotation = GameObject.Find("paperTwoPosition").transform.rotation;
				GameObject.Find("paperTwo").transform.localScale = GameObject.Find("paperTwoPosition").transform.localScale;
				GameObject.Find("paperTwo").transform.parent = GameObject.Find("Desk").transform;
				GameObject.Find("itemIcon").GetComponent<inUseIcon>().itemInUse = "null";
				GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().inUse = "null";
				GameObject.Find("Inventory").GetComponent<Inventory>().removeItem("paperTwo");
				GameObject.Find("paperTwo").tag = "Puzzle";
				paperFragments ++;
			}else
				wrongChoice();
		
		
		// Glue on either placed paper starts checkFragments, which does nothing while fewer than 2
		// fragments are down.
		if( item == "paperOne" || item == "paperTwo" )
			if( inUse == "glue" ) StartCoroutine(checkFragments());
			else
				wrongChoice();
		
		
	}// The checkPuzzle function...
	
	/// <summary>
	/// Empties the caption text before Captions builds its response, then shows it and starts the
	/// hide timer.
	/// </summary>
	public virtual void wrongChoice() {	
		GameObject.Find("Caption").GetComponent<GUIText>().text = string.Empty;
		GameObject.Find("Caption").GetComponent<Captions>().puzzleResponse();
		GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
		GameObject.Find("Caption").GetComponent<Captions>().startTimer();
	}// If the puzzle was not solved...
	
	/// <summary>
	/// Runs its checks in order; a paperRead value of true resets the save to 0 and loads level 0
	/// after a one-second fade.
	/// </summary>
	public virtual IEnumerator afterDocAction() {

		if( paperRead == true ) {
			GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
			yield return new WaitForSeconds(1);
			PlayerPrefs.SetInt("SaveGame", 0 );
			Application.LoadLevel(0);	
		}
		
		// Only the first call reveals the key and its children and plays the drop sound; Start
		// clears keyInserted on every load.
		if( keyInserted == false ){
			keyInserted = true;
			smallKey.SetActiveRecursively(true);
			GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(keyDrop);
		}
		
		// Runs only when the flashback has been activated but not completed; SaveGame 2 is below
		// 3, so Start clears the flags again in "house (intro)".
		if( flashOneComplete == false && flashOneActivate == true ){
			print("LOAD FLASHBACK INTRO");
			string level = string.Empty;
			GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
			yield return new WaitForSeconds(1);
			level = "house (intro)";
			PlayerPrefs.SetInt("SaveGame", 2 );//FIB
			Application.LoadLevel(level);
		}
		
		// After 2 seconds calls remembers on the Puzzles component of the object named "Caption".
		if( fullArticleRead == true ){
			yield return new WaitForSeconds(2);
			GameObject.Find("Caption").GetComponent<Puzzles>().remembers();
		}// If we have the full article...
		
	}// The afterDocAction function...
	
	/// <summary>
	/// At 2 or more fragments it moves paperTwo to paperThreePosition, uses up the glue, marks both
	/// papers "Document", saves progress 11 and loads "house (girl)" after the fade.
	/// </summary>
	public virtual IEnumerator checkFragments() {
		if( paperFragments >= 2){
			GameObject.Find("paperTwo").transform.position = GameObject.Find("paperThreePosition").transform.position;
			GameObject.Find("itemIcon").GetComponent<inUseIcon>().itemInUse = "null";
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().inUse = "null";
			GameObject.Find("Inventory").GetComponent<Inventory>().removeItem("glue");
			Destroy(GameObject.Find("glue"));
			GameObject.Find("paperOne").tag = "Document";
			GameObject.Find("paperTwo").tag = "Document";
			string level = string.Empty;
			GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
			yield return new WaitForSeconds(1);
			level = "house (girl)";
			print ("FB2");
			PlayerPrefs.SetInt("SaveGame", 11 );//FIB
			Application.LoadLevel(level);
		}
	}
	
	/// <summary>
	/// "paperOne" saves 7 and "paperTwo" saves 8, both load "house (child)", and any other name
	/// does nothing; both values are 3 or more, so the chest stays solved.
	/// </summary>
	public virtual IEnumerator flashBackOne(string paper) {
		
		if(paper =="paperOne"){
			string level = string.Empty;
			GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
			yield return new WaitForSeconds(1);
			level = "house (child)";
			print ("ONE FB1 BRANCH");
			PlayerPrefs.SetInt("SaveGame", 7 );//FIB
			Application.LoadLevel(level);
		}else if(paper == "paperTwo"){
			string level = string.Empty;
			GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
			yield return new WaitForSeconds(1);
			level = "house (child)";
			print ("ANOTHER FB1 BRANCH");
			PlayerPrefs.SetInt("SaveGame", 8 );
			Application.LoadLevel(level);
		}
	}
	/// <summary>
	/// Destroys the photo object and shows paperOne.
	/// </summary>
	public virtual void photoReplace(){
		Destroy(GameObject.Find("Photo (Girl)"));
		paperOne.active = true;
	}
	
	/// <summary>
	/// Places paperOne on the desk with position and rotation from paperOnePosition but scale from
	/// paperTwoPosition, and tags it "Document".
	/// </summary>
	public virtual void photoActivate(){
		paperOne.active = true;
		paperOne.transform.position = GameObject.Find( "paperOnePosition" ).transform.position;
		paperOne.transform.rotation = GameObject.Find( "paperOnePosition" ).transform.rotation;
		paperOne.transform.localScale = GameObject.Find("paperTwoPosition").transform.localScale;
		paperOne.transform.parent = GameObject.Find("Desk").transform;
		paperOne.tag = "Document";
	}
	
	/// <summary>
	/// Sets paperOne's tag to "Collectible" and its layer to 9, leaving it inactive at the end.
	/// </summary>
	public virtual void paperTagChange(){
		paperOne.active = true;
		paperOne.tag = "Collectible";
		paperOne.layer = 9;
		paperOne.active = false;
	}
	
	/// <summary>
	/// The copy is renamed "paperOne" so later GameObject.Find("paperOne") calls locate it.
	/// </summary>
	public virtual void placePaper(){
		GameObject paper = (GameObject)Instantiate(papModel, GameObject.Find("paperThreePosition").transform.position, GameObject.Find("paperThreePosition").transform.rotation);
		paper.name = "paperOne";
	}
	
	/// <summary>
	/// Only prints the action name.
	/// </summary>
	public virtual void afterFadeAction( string act ){
		print(act);
	}

	// Helper function to return an appropriate hint message...
	public virtual string getHint(){
		
		string hint = null;
		string controls = null;
		
		string fullHint = null;
		
		// The control instructions are the same for every save value; only the hint part after
		// them changes.
		controls = "\n\n Movement - touch and drag the bottom corners of the screen" +
			"\n Crouch - Touch and hold the down arrow icon " +
			"\n Inventory - Touch the bag icon" +
			"\n Examine - single tap on the item of interest" +
			"\n Pick-Up / Use / Equip From Inventory - double tap on the item";
			
		
		// A save value with no branch, such as 5, leaves hint null, and C# joins null as empty
		// text, so nothing follows "Hint:".
		if(PlayerPrefs.GetInt("SaveGame") == 1)	
			hint = "I should have a look around.... Memory dig...\nMaybe snoop inside the drawers, under the bed...";
		else if(PlayerPrefs.GetInt("SaveGame") == 2)
			hint = "";
		else if(PlayerPrefs.GetInt("SaveGame") == 3)
			hint = "I should keep looking around the room, find some more clues.....\nCheck the drawers, maybe look for the other half of that picture...";
		else if(PlayerPrefs.GetInt("SaveGame") == 8)
			hint = "The mystery of the disappearings is in this house, I know it....";
		else if(PlayerPrefs.GetInt("SaveGame") == 4)
			hint = "The mystery of the disappearings is in this house, I know it....";	
		else if(PlayerPrefs.GetInt("SaveGame") == 7)
			hint = "The mystery of the disappearings is in this house, I know it....";
		else if(PlayerPrefs.GetInt("SaveGame") == 8)
			hint = "The mystery of the disappearings is in this house, I know it....";		
		else if(PlayerPrefs.GetInt("SaveGame") == 9)
			hint = "I need to find the other half of that article I found... Then \nmaybe use something to piece it back together....";
		else if(PlayerPrefs.GetInt("SaveGame") == 10)
			hint = "I need to find the other half of that article I found... Then, \nmaybe use something to piece it back together....";
		else if(PlayerPrefs.GetInt("SaveGame") == 11)
			hint = "Robbie has been missing for over a day now...I have this\nfeeling that he came venturing down here... I hope I'm wrong.";
		else if(PlayerPrefs.GetInt("SaveGame") == 12)
			hint = "I remember now....";
		
		fullHint = controls + "\n----------------------------------------------- \n Hint:\n" + hint;
		return fullHint;
	}// The getHint function...

	/// <summary>
	/// Plays the letter-drop clip.
	/// </summary>
	public virtual void thump(){
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(letterDrop);
	}
	
	/// <summary>
	/// Plays the hint5 clip and shows the "hint5" caption on a timer, the same caption steps the
	/// door uses.
	/// </summary>
	public virtual void remembers(){
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(hint5);
		GameObject.Find("Caption").GetComponent<Captions>().StartCoroutine(GameObject.Find("Caption").GetComponent<Captions>().setMessage("hint5"));
		GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
		GameObject.Find("Caption").GetComponent<Captions>().startTimer();
	}
}// The class end...
