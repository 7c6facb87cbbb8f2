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
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
		// Hides the torch and flare materials for the cutscene by setting their alpha to 0;
		// cleanUp restores them to 1.
		float transToTorch = 0;
		Color temp = girlTorch.color;
		float _ = (temp.a = transToTorch);
		Color _v;
		girlTorch.color = _v = temp;
		float transToFlare = 0;
		Color temp1 = girlFlare.color;
		float _0 = (temp1.a = transToFlare);
		Color _v0;
		girlFlare.color = _v0 = temp1;
		((Behaviour) mainCam).enabled = false;
		((Behaviour) cutsceneCam).enabled = true;
		// The sequence runs as a coroutine so each spoken line can wait its length before the next
		// camera move.
		StartCoroutine_Auto(cameraSequence());
	}

	public virtual void  Update()
	{
	}

	/// <summary>
	/// Must run before the next level starts, since the material alpha changes persist on the
	/// shared materials.
	/// </summary>
	public virtual void  cleanUp()
	{
		float transToTorch = 1;
		Color temp = girlTorch.color;
		float _ = (temp.a = transToTorch);
		Color _v;
		girlTorch.color = _v = temp;
		float transToFlare = 1;
		Color temp1 = girlFlare.color;
		float _0 = (temp1.a = transToFlare);
		Color _v0;
		girlFlare.color = _v0 = temp1;
	}

	public virtual IEnumerator cameraSequence()
	{
		// A 0.2 s delay before freezing the animations and starting the first shot.
		yield return new WaitForSeconds(0.2f);
		// Speed 0 freezes the characters while the camera zooms in.
		girl.animation["Action"].speed = (float) 0;
		child.animation["Idle"].speed = (float) 0;
		((Component) cutsceneCam).animation.Play("IntroZoomIn");
		((AudioSource) (Object) GameObject.Find("CutsceneCam").GetComponent(typeof(AudioSource))).PlayOneShot(cs2a);
		// The caption appears 1 s after its audio begins; the later lines show together with their
		// audio.
		yield return new WaitForSeconds((float)1);
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "Robbie: 'So, all the missing visitors were last reported \n to be seen around this area.'";
		yield return new WaitForSeconds((float)5);
		girl.animation["Action"].speed = 0.7f;
		child.animation["Idle"].speed = (float)1;
		((Component) cutsceneCam).animation.Play("IntroFaces");
		((AudioSource) (Object) GameObject.Find("CutsceneCam").GetComponent(typeof(AudioSource))).PlayOneShot(cs2b);
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "D: 'Yes, and you should stop watching all those detective movies...'";
		// Each wait roughly matches its voice clip: 5, 6, 5, 6, 3 and 5 s between cuts.
		yield return new WaitForSeconds((float)6);
		girl.animation.Stop();
		((AudioSource) (Object) GameObject.Find("CutsceneCam").GetComponent(typeof(AudioSource))).PlayOneShot(cs2c);
		((Component) cutsceneCam).animation.Play("IntroHouseCloseUp");
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "Robbie: 'I\'m serious! I\'m sure there is something in there that can \n help us solve the mystery!'";
		yield return new WaitForSeconds((float)5);
		// Restores normal speed and restarts Action from the start after the earlier Stop.
		girl.animation["Action"].speed = (float)1;
		girl.animation.Stop();
		girl.animation.Play("Action");
		((Component) cutsceneCam).animation.Play("IntroRightSide");
		((AudioSource) (Object) GameObject.Find("CutsceneCam").GetComponent(typeof(AudioSource))).PlayOneShot(cs2d);
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "D: 'Robbie, if there was something in there the police \n would have found it... this could be dangerous.'";
		yield return new WaitForSeconds((float)6);
		((Component) cutsceneCam).animation.Play("IntroBehind");
		((AudioSource) (Object) GameObject.Find("CutsceneCam").GetComponent(typeof(AudioSource))).PlayOneShot(cs2e);
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "Robbie: 'But...'";
		yield return new WaitForSeconds((float)3);
		((Component) cutsceneCam).animation.Play("IntroFaces");
		((AudioSource) (Object) GameObject.Find("CutsceneCam").GetComponent(typeof(AudioSource))).PlayOneShot(cs2f);
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "D: 'Please promise me you won\'t go in there alone.'";
		yield return new WaitForSeconds((float)5);
		// Freezes both characters again for the closing zoom out.
		girl.animation["Action"].speed = (float) 0;
		child.animation["Idle"].speed = (float) 0;
		((Component) cutsceneCam).animation.Play("IntroZoomOut");
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = " ... ";
		yield return new WaitForSeconds(2.0f);
		((AudioSource) (Object) GameObject.Find("CutsceneCam").GetComponent(typeof(AudioSource))).PlayOneShot(cs2g);
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "D: 'Robbie?'";
		// After the last line the caption is cleared, the fader fades to its texture without
		// reappearing, and the next level is loaded.
		yield return new WaitForSeconds(4.0f);
		((GUIText) (Object) GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
		((HouseFade) (Object) GameObject.Find("Fader").GetComponent(typeof(HouseFade))).activateReappear = false;
		((HouseFade) (Object) GameObject.Find("Fader").GetComponent(typeof(HouseFade))).fadeIn();
		cleanUp();
		((Levels) (Object) GameObject.Find("Transitioner").GetComponent(typeof(Levels))).StartCoroutine_Auto(((Levels) (Object) GameObject.Find("Transitioner").GetComponent(typeof(Levels))).NextLevel());
	}
	public virtual void  Main(){}
}
