/*
 * Plays a scripted cutscene on a separate camera, then hands off to the next level. Start clears
 * the caption, hides two materials by zeroing their alpha, swaps the main camera for the cutscene
 * camera and launches cameraSequence. That coroutine steps through camera animation clips, voice
 * clips and caption lines on fixed waits, freezing and resuming the two characters' animations. At
 * the end it blanks the caption, starts a HouseFade fade without the fade-back stage, restores the
 * materials through cleanUp and starts the Levels NextLevel coroutine on the Transitioner object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlashBackSequence : MonoBehaviour
{
	public Material girlTorch;

	public Material girlFlare;

	public GameObject girl;

	public GameObject child;

	public Camera mainCam;

	public Camera cutsceneCam;

	public AudioClip cs2a;

	public AudioClip cs2b;

	public AudioClip cs2c;

	public AudioClip cs2d;

	public AudioClip cs2e;

	public AudioClip cs2f;

	public AudioClip cs2g;

	public virtual void  Start()
	{
		// The scene opens with no caption text and both materials fully transparent; they stay
		// that way until cleanUp sets their alpha back to 1.
		GameObject.Find("Caption").GetComponent<GUIText>().text = string.Empty;
		Color temp = girlTorch.color;
		temp.a = 0;
		girlTorch.color = temp;
		Color temp1 = girlFlare.color;
		temp1.a = 0;
		girlFlare.color = temp1;
		mainCam.enabled = false;
		cutsceneCam.enabled = true;
		StartCoroutine_Auto(cameraSequence());
	}

	public virtual void  Update()
	{
	}

	/// <summary>
	/// Restores full alpha on both materials. It is called as the last step before the level
	/// transition, so they are visible again afterwards.
	/// </summary>
	public virtual void  cleanUp()
	{
		Color temp = girlTorch.color;
		temp.a = 1;
		girlTorch.color = temp;
		Color temp1 = girlFlare.color;
		temp1.a = 1;
		girlFlare.color = temp1;
	}

	/// <summary>
	/// Each step starts a camera clip, plays one clip through the CutsceneCam AudioSource and sets
	/// the caption, then waits. The waits add up to 37.2 s (0.2+1+5+6+5+6+3+5+2+4).
	/// </summary>
	public virtual IEnumerator cameraSequence()
	{
		yield return new WaitForSeconds(0.2f);
		// Speed 0 freezes both characters in their current pose during the opening zoom. The next
		// step resumes them at 0.7 and 1.
		girl.animation["Action"].speed = 0;
		child.animation["Idle"].speed = 0;
		cutsceneCam.animation.Play("IntroZoomIn");
		GameObject.Find("CutsceneCam").GetComponent<AudioSource>().PlayOneShot(cs2a);
		yield return new WaitForSeconds(1);
		GameObject.Find("Caption").GetComponent<GUIText>().text = "Robbie: 'So, all the missing visitors were last reported \n to be seen around this area.'";
		yield return new WaitForSeconds(5);
		girl.animation["Action"].speed = 0.7f;
		child.animation["Idle"].speed = 1;
		cutsceneCam.animation.Play("IntroFaces");
		GameObject.Find("CutsceneCam").GetComponent<AudioSource>().PlayOneShot(cs2b);
		GameObject.Find("Caption").GetComponent<GUIText>().text = "D: 'Yes, and you should stop watching all those detective movies...'";
		yield return new WaitForSeconds(6);
		girl.animation.Stop();
		GameObject.Find("CutsceneCam").GetComponent<AudioSource>().PlayOneShot(cs2c);
		cutsceneCam.animation.Play("IntroHouseCloseUp");
		GameObject.Find("Caption").GetComponent<GUIText>().text = "Robbie: 'I\'m serious! I\'m sure there is something in there that can \n help us solve the mystery!'";
		yield return new WaitForSeconds(5);
		// After the Stop in the previous step, restoring speed 1 and then stopping and playing
		// again restarts Action from its first frame.
		girl.animation["Action"].speed = 1;
		girl.animation.Stop();
		girl.animation.Play("Action");
		cutsceneCam.animation.Play("IntroRightSide");
		GameObject.Find("CutsceneCam").GetComponent<AudioSource>().PlayOneShot(cs2d);
		GameObject.Find("Caption").GetComponent<GUIText>().text = "D: 'Robbie, if there was something in there the police \n would have found it... this could be dangerous.'";
		yield return new WaitForSeconds(6);
		cutsceneCam.animation.Play("IntroBehind");
		GameObject.Find("CutsceneCam").GetComponent<AudioSource>().PlayOneShot(cs2e);
		GameObject.Find("Caption").GetComponent<GUIText>().text = "Robbie: 'But...'";
		yield return new WaitForSeconds(3);
		cutsceneCam.animation.Play("IntroFaces");
		GameObject.Find("CutsceneCam").GetComponent<AudioSource>().PlayOneShot(cs2f);
		GameObject.Find("Caption").GetComponent<GUIText>().text = "D: 'Please promise me you won\'t go in there alone.'";
		yield return new WaitForSeconds(5);
		// Both characters are frozen again for the closing zoom-out.
		girl.animation["Action"].speed = 0;
		child.animation["Idle"].speed = 0;
		cutsceneCam.animation.Play("IntroZoomOut");
		GameObject.Find("Caption").GetComponent<GUIText>().text = " ... ";
		yield return new WaitForSeconds(2.0f);
		GameObject.Find("CutsceneCam").GetComponent<AudioSource>().PlayOneShot(cs2g);
		GameObject.Find("Caption").GetComponent<GUIText>().text = "D: 'Robbie?'";
		yield return new WaitForSeconds(4.0f);
		GameObject.Find("Caption").GetComponent<GUIText>().text = string.Empty;
		// With activateReappear false, HouseFade ramps the overlay to opaque but does not move on
		// to its fade-back stage. NextLevel is started in this same frame.
		GameObject.Find("Fader").GetComponent<HouseFade>().activateReappear = false;
		GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
		cleanUp();
		GameObject.Find("Transitioner").GetComponent<Levels>().StartCoroutine_Auto(GameObject.Find("Transitioner").GetComponent<Levels>().NextLevel());
	}
	public virtual void  Main(){}
}
