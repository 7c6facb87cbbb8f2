/*
 * Switches the house between its basement, ground and upstairs furniture sets, shows or hides the
 * girl and child, and hands the view back from the cutscene camera with a timed hint. Each setUp
 * method activates one furniture root and deactivates the other two, while hideAll deactivates all
 * three. SetActiveRecursively applies to every child object as well.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HouseTidy : MonoBehaviour
{

public GameObject funitureBasement;
public GameObject funitureGround;
public GameObject funitureUpstairs;
public GameObject girl;
public GameObject child;
public Camera mainCamera;
public Camera cutsceneCamera;
public AudioClip hint;

public virtual void  Start (){


}

public virtual void  Update (){

	
}

public virtual void  hideAll (){
funitureBasement.SetActiveRecursively(false);
funitureGround.SetActiveRecursively(false);
funitureUpstairs.SetActiveRecursively(false);
}

public virtual void  setUpBasement (){
funitureBasement.SetActiveRecursively(true);
funitureGround.SetActiveRecursively(false);
funitureUpstairs.SetActiveRecursively(false);
}

public virtual void  setUpGround (){
funitureBasement.SetActiveRecursively(false);
funitureGround.SetActiveRecursively(true);
funitureUpstairs.SetActiveRecursively(false);
}

public virtual void  setUpUpstairs (){
funitureBasement.SetActiveRecursively(false);
funitureGround.SetActiveRecursively(false);
funitureUpstairs.SetActiveRecursively(true);
}

/// <summary>
/// Activates the girl and her children first, then starts the idle clip on her Animation component.
/// </summary>
public virtual void  showGirl (){
girl.SetActiveRecursively(true);
girl.animation.Play("idle");
}


public virtual void  showChild (){
child.SetActiveRecursively(true);
child.animation.Play("Idle");
}

public virtual void  hideGirl (){
girl.SetActiveRecursively(false);
}

public virtual void  hideChild (){
child.SetActiveRecursively(false);
}

/// <summary>
/// Coroutine: switches to the main camera at once, then two seconds later plays hint if one is
/// assigned. It clears the caption text before showing the "hint" message.
/// </summary>
public virtual IEnumerator  enableMainCam (){


cutsceneCamera.enabled = false;
mainCamera.enabled = true;
yield return new WaitForSeconds (2);
if (hint != null ){((AudioSource)(GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)))).PlayOneShot(hint);}
((GUIText)(GameObject.Find("Caption").GetComponent(typeof(GUIText)))).text = "";
((HouseCaptions)(GameObject.Find("Caption").GetComponent( typeof(HouseCaptions)))).setMessage("hint");
((GUIText)(GameObject.Find("Caption").GetComponent( typeof( GUIText ) ) ) ).enabled = true;
}

public virtual void  Main (){}
}
