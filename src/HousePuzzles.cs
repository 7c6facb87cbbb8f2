/*
 * Runs the house scene's cutscenes, character moves, door unlocking and hint text by switching
 * between a main camera and a cutscene camera. It looks up scene objects by name at each call. The
 * begin and end methods disable the main camera, enable the cutscene camera and play a named
 * camera clip, and the enable methods swap the cameras back. performAction takes an action string
 * and either moves a character to a named marker or calls the fader and loads "scene 2" after
 * advancing the SaveGame value in PlayerPrefs. unlockDoors checks the item in use against each
 * door's key, and getHint picks its text from the same SaveGame value.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HousePuzzles : MonoBehaviour
{

/// <summary>
/// Camera used in normal play; each begin or end method disables it, and childEnable or girlEnable
/// turns it back on.
/// </summary>
public Camera mainCam;
/// <summary>
/// Camera whose Animation component plays every named flyover and zoom clip, so it must carry one.
/// </summary>
public Camera cutsceneCam;
/// <summary>
/// Prefab that insertMan clones at the manPos marker.
/// </summary>
public GameObject manModel;
/// <summary>
/// Switched on, together with all its children, by the crawl action.
/// </summary>
public GameObject flames;
public AudioClip unlockSound;
public AudioClip DoorOpenedSound;
/// <summary>
/// Played through the Main Camera's AudioSource two seconds after girlEndAnimation starts its zoom.
/// </summary>
public AudioClip hintG;
public Material girlTorch;
public Material girlFlare;

/// <summary>
/// Coroutine, so it must be started with StartCoroutine; calling it as a plain method runs none of
/// its body.
/// </summary>
public virtual IEnumerator  introAnimBoy (){
childBeginAnimation ();
// childEnable switches cameras without checking whether HouseIntroOne has finished, so this wait
// must cover the length of the clip.
yield return new WaitForSeconds (11);  childEnable ();
print ("FLYOVER ANIM");
}

/// <summary>
/// Unlike introAnimBoy, this never hands the view back, so girlEnable has to be called separately.
/// </summary>
public virtual void  introAnimGirl (){
girlBeginAnimation ();
print ("FLYOVER ANIM");
}

public virtual void  Start (){}

public virtual void  OnLevelWasLoaded (){
}

/// <summary>
/// Dispatches on an exact, case-sensitive action name; an empty string or any unmatched name does
/// nothing.
/// </summary>
public virtual IEnumerator  performAction ( string action  ){
if (action == string.Empty){
}else if (action == "crawl") {
// Moves the character by copying the marker's world position and rotation. GameObject.Find only
// returns active objects, so both Child and the marker must be active.
GameObject.Find("Child").transform.position = GameObject.Find("PositionBasement").transform.position;
GameObject.Find("Child").transform.rotation = GameObject.Find("PositionBasement").transform.rotation;	
flames.SetActiveRecursively(true);
// Each move resets the fader's action to the empty string, which this method treats as no action.
GameObject.Find("Fader").GetComponent<HouseFade>().action = string.Empty;
GameObject.Find("Child").GetComponent<ThirdPersonCollisions>().mouseMode = "standard";
}else if (action == "walkToBasement") {
// Same steps as crawl, but for the girl object and without the flames; the four walk and jump
// actions differ only in which marker they copy.
GameObject.Find("girl").transform.position = GameObject.Find("PositionBasement").transform.position;
GameObject.Find("girl").transform.rotation = GameObject.Find("PositionBasement").transform.rotation;	
GameObject.Find("Fader").GetComponent<HouseFade>().action = string.Empty;
GameObject.Find("girl").GetComponent<ThirdPersonCollisions>().mouseMode = "standard";
}else if (action == "walkUpstairs") {
GameObject.Find("girl").transform.position = GameObject.Find("PositionUpstairs").transform.position;
GameObject.Find("girl").transform.rotation = GameObject.Find("PositionUpstairs").transform.rotation;	
GameObject.Find("Fader").GetComponent<HouseFade>().action = string.Empty;
GameObject.Find("girl").GetComponent<ThirdPersonCollisions>().mouseMode = "standard";
}else if (action == "walkDownstairs") {
GameObject.Find("girl").transform.position = GameObject.Find("PositionEntrance").transform.position;
GameObject.Find("girl").transform.rotation = GameObject.Find("PositionEntrance").transform.rotation;	
GameObject.Find("Fader").GetComponent<HouseFade>().action = string.Empty;
GameObject.Find("girl").GetComponent<ThirdPersonCollisions>().mouseMode = "standard";
}else if (action == "jumpDown") {
GameObject.Find("girl").transform.position = GameObject.Find("PositionBasementStairs").transform.position;
GameObject.Find("girl").transform.rotation = GameObject.Find("PositionBasementStairs").transform.rotation;	
GameObject.Find("Fader").GetComponent<HouseFade>().action = string.Empty;
GameObject.Find("girl").GetComponent<ThirdPersonCollisions>().mouseMode = "standard";
}else if (action == "close level"){

	
	// Only save values 7 and 8 close this level, 7 becoming 9 and 8 becoming 10; any other value
	// leaves the level open.
	if (PlayerPrefs.GetInt("SaveGame") == 7){
		GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
		// The save value is written after the one-second wait and just before LoadLevel replaces
		// the scene.
		yield return new WaitForSeconds(1);
		print("room in search for two papaers branch ONE");
		PlayerPrefs.SetInt("SaveGame", 9);
		Application.LoadLevel("scene 2");}
	
	else if (PlayerPrefs.GetInt("SaveGame") == 8){
		GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
		yield return new WaitForSeconds(1);
		print("room in search for two papaers branch TWO");
		PlayerPrefs.SetInt("SaveGame", 10);
		Application.LoadLevel("scene 2");}
}else if (action == "close level 2"){
		// Unlike close level, this runs for any save value and always sets it to 12.
		GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
		yield return new WaitForSeconds(1);
		print("final room");
		PlayerPrefs.SetInt("SaveGame", 12);
		Application.LoadLevel("scene 2");
	}


		
}

/// <summary>
/// Moves Child to PositionFinal and plays its Idle clip, which needs an Animation component on
/// Child.
/// </summary>
public virtual void  repositionChild (){
GameObject child = GameObject.Find("Child");
child.transform.position = GameObject.Find("PositionFinal").transform.position;
child.transform.rotation = GameObject.Find("PositionFinal").transform.rotation;
child.animation.Play("Idle");
}

public virtual void  insertMan (){
Transform spawnManPosition = GameObject.Find("manPos").transform;
// Instantiate returns Object, so the result is cast; the rename replaces Unity's default name
// ending in (Clone), so GameObject.Find("mysteriousMan") can reach the clone.
GameObject myMan = (GameObject)Instantiate(manModel , spawnManPosition.position  , spawnManPosition.rotation);
myMan.name = "mysteriousMan";
}

public virtual void  childEndAnimation (){
GameObject child = GameObject.Find("Child");
// Disables the child's CameraRelativeControl for the flyover; no method in this class turns it
// back on.
child.GetComponent<CameraRelativeControl>().enabled = false;
mainCam.enabled = false;
cutsceneCam.enabled = true;
cutsceneCam.animation.Play("BasementFlyover");


}

/// <summary>
/// Coroutine that sets the girl to idle, moves to the cutscene camera for backpackZoom, then plays
/// hintG two seconds later.
/// </summary>
public virtual IEnumerator  girlEndAnimation (){
GameObject.Find("Girl").animation.Play("idle");
GameObject girl = GameObject.Find("girl");
girl.GetComponent<CameraRelativeControl>().enabled = false;
mainCam.enabled = false;
cutsceneCam.enabled = true;
cutsceneCam.animation.Play("backpackZoom");
// The cutscene camera stays active after the hint sound, because nothing here switches back.
yield return new WaitForSeconds(2);
((AudioSource)(GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)))).PlayOneShot(hintG);
}

/// <summary>
/// Plain switch to the cutscene camera followed by the child's intro clip; introAnimBoy adds the
/// timed switch back.
/// </summary>
public virtual void  childBeginAnimation (){
mainCam.enabled = false;
cutsceneCam.enabled = true;
cutsceneCam.animation.Play("HouseIntroOne");
}

public virtual void  girlBeginAnimation (){
mainCam.enabled = false;
cutsceneCam.enabled = true;
cutsceneCam.animation.Play("girlHouseIntro");
}

/// <summary>
/// Only hands the view back to the main camera.
/// </summary>
public virtual void  childEnable (){
cutsceneCam.enabled = false;
mainCam.enabled = true;



}

/// <summary>
/// Mirror of childEnable; it leaves the girl's CameraRelativeControl in whatever state
/// girlEndAnimation left it.
/// </summary>
public virtual void  girlEnable (){
cutsceneCam.enabled = false;
mainCam.enabled = true;



}

/// <summary>
/// Coroutine: the bathroom needs keyTwo and the bedroom needs keyOne, and a mismatch shows the
/// "wrong key" caption instead; any other door name does nothing.
/// </summary>
public virtual IEnumerator  unlockDoors ( string doorName  ){
//bathroom
if (doorName == "BathroomDoor"){
		// Exact string match. On success, itemInUse is set to the text "null" rather than a null
		// reference, so the key no longer matches.
		if (((HouseInUseIcon)(GameObject.Find("InUseIcon").GetComponent(typeof(HouseInUseIcon)))).itemInUse == "keyTwo"){
		GameObject door = GameObject.Find("Door Bathroom");
		((AudioSource)(GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)))).PlayOneShot(unlockSound);
		door.animation.Play("bathroomDoorOpen");
		((HouseInUseIcon)(GameObject.Find("InUseIcon").GetComponent(typeof(HouseInUseIcon)))).itemInUse = "null";
		// The opened sound plays two seconds after the unlock sound and the door animation start.
		yield return new WaitForSeconds (2);
		((AudioSource)(GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)))).PlayOneShot(DoorOpenedSound);
			}else{
				// use wrong key			
		((GUIText)(GameObject.Find("Caption").GetComponent(typeof(GUIText)))).text = "";
		((HouseCaptions)(GameObject.Find("Caption").GetComponent( typeof(HouseCaptions)))).setMessage("wrong key");
		((GUIText)(GameObject.Find("Caption").GetComponent( typeof( GUIText ) ) ) ).enabled = true;
		
	}	
}


//bedroom
if (doorName == "BedroomDoor"){
		// Same flow as the bathroom, using keyOne and the Door Bedroom object; a name can match
		// only one of the two checks.
		if (((HouseInUseIcon)(GameObject.Find("InUseIcon").GetComponent(typeof(HouseInUseIcon)))).itemInUse == "keyOne"){
		GameObject doorbedroom = GameObject.Find("Door Bedroom");
		((AudioSource)(GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)))).PlayOneShot(unlockSound);
		doorbedroom.animation.Play("bedroomDoorOpen");
		((HouseInUseIcon)(GameObject.Find("InUseIcon").GetComponent(typeof(HouseInUseIcon)))).itemInUse = "null";	
		yield return new WaitForSeconds (2);
		((AudioSource)(GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)))).PlayOneShot(DoorOpenedSound);
			}else{
				// use wrong key	
		((GUIText)(GameObject.Find("Caption").GetComponent(typeof(GUIText)))).text = "";
		((HouseCaptions)(GameObject.Find("Caption").GetComponent( typeof(HouseCaptions)))).setMessage("wrong key");
		((GUIText)( GameObject.Find("Caption").GetComponent( typeof( GUIText ) ) ) ).enabled = true;
				
	}
}

}

/// <summary>
/// Builds help text from fixed touch instructions, a divider and a hint chosen by SaveGame. Values
/// 4, 7 and 8 share one message, as do 9 and 10. With value 2 the message is empty, and with an
/// unlisted value it stays null. Concatenation treats null as empty text, so in both cases the
/// output ends with "Hint:" and nothing after it.
/// </summary>
public virtual string getHint (){
string message = null;
string instructions = null;
string output = null;
instructions = "\n\n Movement - touch and drag the bottom left corner\n Examine - single tap\n Pick-Up / Use - double tap";
if (PlayerPrefs.GetInt("SaveGame") == 1){
message ="I should have a look around.... Memory dig...\nMaybe snoop inside the drawers, under the bed...";
}else if (PlayerPrefs.GetInt("SaveGame") == 2){
message = "";
}else if (PlayerPrefs.GetInt("SaveGame") == 3){
message = "I should keep looking around the room, find some more clues.....\nCheck the drawers, maybe look for the other half of that picture...";
}else if (PlayerPrefs.GetInt("SaveGame") == 8){
message ="The mystery of the disappearings is in this house, I know it....";
}else if (PlayerPrefs.GetInt("SaveGame") == 4){
message ="The mystery of the disappearings is in this house, I know it....";
}else if (PlayerPrefs.GetInt("SaveGame") == 7){
message ="The mystery of the disappearings is in this house, I know it....";
}else if (PlayerPrefs.GetInt("SaveGame") == 9){
message ="I need to find the other half of that article I found... Then maybe, \nuse something to piece it back together....";
}else if (PlayerPrefs.GetInt("SaveGame") == 10){
message ="I need to find the other half of that article I found... Then maybe, \nuse something to piece it back together....";
}else if (PlayerPrefs.GetInt("SaveGame") == 11){
message ="Robbie has been missing for two days now...I have this\nfeeling that he came venturing down here... I hope I'm wrong.";
}else if (PlayerPrefs.GetInt("SaveGame") == 12){
message ="I remember now....";
}








output = ( instructions + "\n ----------------------------------------------- \n Hint:\n" + message );
return output;
}

public virtual void  Update (){
	
}

public virtual void  Main (){}
}
