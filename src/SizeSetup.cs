using UnityEngine;
using System.Linq;

// this script sets all system settings needed to detect device and set all GUI fonts and textures accordingly on startup
[System.Serializable]
public class SizeSetup : MonoBehaviour 
{
	public GameObject Regulator; // size regulator to access
	public GUISkin mainMenu;	// Menu Font
	public GUIText titleGui;
	public GUIText signatureText;
	public GUIText captionsText;
	public GUIText sequenceText;
	public GUIText instructionText;
	public GUIText documentText;
	public GameObject helpTextCarrier;
	// note 
	// these components only *exist/active* if on load the given scene has one of the first three ViewPoint prefabs (PLAYER, THIRDPERSON, ORBIT)
	// a custom level loaded via Scenario_Select that activates one of these scripts ON RUN carries this script along
	// Orbit Controller does not have a Joypad component -- the last three gui textures will just not get assigned
	public GUITexture leftJoypad;
	public GUITexture rightJoypad;
	public GUITexture crouchBtn;
	public GUITexture useIcon;
	
	public void Awake () 
	{
		// upon start-up, detetct device and assign the appropriate dimensions and skin to all gui text elements
		RegulateSizes();

		// use shadows only when performance will not suffer
		// quality level is chosen from the processor count
		int processors = SystemInfo.processorCount;
		print("Processors: " + processors);
		// Quality level follows core count: 0 or 1 core gives 1, 2 or 3 give 2, 4 or more give 3.
		// The true argument applies expensive changes at once.
		if (processors == 2 || processors == 3) QualitySettings.SetQualityLevel(2,true);
		else if (processors >=4) QualitySettings.SetQualityLevel(3,true);
		else if (processors <=1) QualitySettings.SetQualityLevel(1,true);
		// Frame rate is capped at 30 whatever quality level was picked.
		Application.targetFrameRate = 30;
	}
	
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		
	}
	
	public void RegulateSizes()
	{		
		ResInfoSet d = null;
		// poll device and get appropriate settings
		d = Regulator.GetComponent<SizeRegulator>().PollDevice();
		// set all gui text elements to skin and characteristics of detected device
		if (mainMenu != null)
		{
			mainMenu.font = d.menuFont;
		}
		if (titleGui != null)
		{
			titleGui.font = d.titleFont;
		}
		if (signatureText != null)
		{
			signatureText.font = d.helpFont;
		}
		if(captionsText != null)
		{
			captionsText.font = d.captionFont;
		}
		if(sequenceText != null)
		{
			sequenceText.font = d.captionFont;
		}
		if(instructionText != null)
		{
			instructionText.font = d.captionFont;
		}
		if(documentText != null)
		{
			documentText.font = d.captionFont;
		}
		if(helpTextCarrier !=null)
		{
			// Only one collision script gets the hint font, and PlayerCollisions wins if both
			// exist.
			if(helpTextCarrier.GetComponent<PlayerCollisions>()!=null)
				helpTextCarrier.GetComponent<PlayerCollisions>().hintStyle.font = d.helpFont;
			else if (helpTextCarrier.GetComponent<ThirdPersonCollisions>() != null)
				helpTextCarrier.GetComponent<ThirdPersonCollisions>().hintStyle.font = d.helpFont;
		}
		if (leftJoypad != null)
		{
			float w = d.joypadWidth;
			// pixelInset is a struct property, so it is copied, changed and assigned back.
			Rect pixelInsets = leftJoypad.pixelInset;
			pixelInsets.width = w;
			leftJoypad.pixelInset = pixelInsets;
			float h = d.joypadHeigth;
			pixelInsets = leftJoypad.pixelInset;
			pixelInsets.height = h;
			leftJoypad.pixelInset = pixelInsets;
		}
		if (rightJoypad != null)
		{
			float w = d.joypadWidth;
			Rect pixelInsets = rightJoypad.pixelInset;
			pixelInsets.width = w;
			rightJoypad.pixelInset = pixelInsets;
			// Negative width for x makes the right pad end at its anchor. For example, width 120
			// gives x -120, spanning -120 to 0.
			w = -d.joypadWidth;
			pixelInsets = rightJoypad.pixelInset;
			pixelInsets.x = w;
			rightJoypad.pixelInset = pixelInsets;
			float h = d.joypadHeigth;
			pixelInsets = rightJoypad.pixelInset;
			pixelInsets.height = h;
			rightJoypad.pixelInset = pixelInsets;
		}
		if (crouchBtn != null)
		{
			float w = d.iconSize;
			Rect pixelInsets = crouchBtn.pixelInset;
			pixelInsets.width = w;
			crouchBtn.pixelInset = pixelInsets;
			float h = d.iconSize;
			pixelInsets = crouchBtn.pixelInset;
			pixelInsets.height = h;
			crouchBtn.pixelInset = pixelInsets;
			// Crouch sits a sixth of an icon above the joypad. With joypadHeigth 100 and iconSize
			// 60, y is 110.
			float p = d.joypadHeigth + d.iconSize/6;
			pixelInsets = crouchBtn.pixelInset;
			pixelInsets.y = p;
			crouchBtn.pixelInset = pixelInsets;
		}
		if (useIcon != null)
		{
			// use more space for potentially longer messaged
			float w = d.iconSize*1.5f;
			Rect pixelInsets = useIcon.pixelInset;
			pixelInsets.width = w;
			useIcon.pixelInset = pixelInsets;
			float h = d.iconSize;
			pixelInsets = useIcon.pixelInset;
			pixelInsets.height = h;
			useIcon.pixelInset = pixelInsets;
			//must match ItemUse position
			float p = d.joypadHeigth + d.iconSize/6;
			pixelInsets = useIcon.pixelInset;
			pixelInsets.y = p;
			useIcon.pixelInset = pixelInsets;
			// Width is 1.5 icons, with a gap of a sixth of that width. With iconSize 60, width is
			// 90 and x is -(15+90) = -105.
			float x = -1*(d.iconSize*1.5f/6 + d.iconSize*1.5f);
			pixelInsets = useIcon.pixelInset;
			pixelInsets.x = x;
			useIcon.pixelInset = pixelInsets;
		}	
	}
}
