using UnityEngine;

[System.Serializable]
public class SizeRegulator : MonoBehaviour {
	// set the sizes for thje different screens...
	public ResInfoSet catExtraLarge;
	public ResInfoSet catLarge;
	public ResInfoSet catMedium;
	public ResInfoSet catSmall;
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	/// <summary>
	/// Screen widths over 1280 get extra large, 1025–1280 get large, 481–1024 get medium, and 480
	/// or less get small.
	/// </summary>
	public virtual ResInfoSet PollDevice() {
		// first check resolution...
		if(Screen.width <= 1280 ){
			
			if(Screen.width <= 1280 && Screen.width > 1024){
				return  catLarge;
			}else if(Screen.width <= 1024 && Screen.width > 480){
				return catMedium;
			}else if(Screen.width > 480){
				// This branch is never reached, because every width above 480 up to 1280 is
				// already matched above.
				return catMedium;
			}else {
				return catSmall;
			}
		}else{
			return catExtraLarge;
		}
	}
}
