/*
 * Shows short captions for objects in two house levels. setMessage picks a line by item name and
 * loaded level index, and Update copies the current message into this object's GUIText every
 * frame. A 4 s countdown then hides that text. setDocument writes a document text to the separate
 * docText object, and puzzleResponse picks a random refusal line. checkLevel records which of the
 * two levels is loaded as gameMode.
 */
using UnityEngine;

[System.Serializable]
public class HouseCaptions : MonoBehaviour
{
	/// <summary>
	/// Seconds left before the caption is hidden. It counts down only while count is true.
	/// </summary>
	public float stopWatch;
	public bool count;

	protected string message;
	protected string document;

	public string gameMode;
	public string caption;
	/// <summary>
	/// caption starts empty; Start copies it into message, so the first frame shows whatever
	/// caption holds by then.
	/// </summary>
	public HouseCaptions()
	{
		caption = string.Empty;
	}
	
	public virtual void Start()
	{		
		count = false;
		message = caption;
		checkLevel();
	}
	
	public virtual void Update()
	{
		// The text is rewritten every frame, so a message change shows on the next frame. If
		// stopWatch is 0 when the first frame runs, the text is disabled straight away.
		this.guiText.text = message;
		if (count) 
		{
			stopWatch -= Time.deltaTime;
		}
		// Once the countdown reaches zero or below, the GUIText is disabled and count stays off
		// until startTimer runs again.
		if (stopWatch <= 0) 
		{
			count = false;	
			this.guiText.enabled = false;
		}
	}
	
	public virtual void startTimer()
	{
		stopWatch = 4;
		count = true;
	}
	
	/// <summary>
	/// item is matched by exact, case-sensitive name. For table, Sink, the door names and hint the
	/// text also depends on Application.loadedLevel, and on a level other than 3 or 4 those names
	/// leave message unchanged. Any unlisted name clears message. Example: setMessage("Sink") on
	/// level 4 gives the dishes line.
	/// </summary>
	public virtual void setMessage(string item)
	{
		if (item == "table") 
		{
			if (Application.loadedLevel == 3) 
			{
				message = "I think that's all garbage on the table.";
			}
			else if (Application.loadedLevel == 4) 
			{
				message = "Old bottles and rotting food...I bet this house is \n not quite completely abandoned... Seriously creepy.";
			}
		}
		else if (item == "Fridge")
		{
			message = "It's very rusty. I don't think it works...";
		}
		else if (item == "Sink") 
		{
			if (Application.loadedLevel == 3) 
			{
				message = "Yuk, there is a really bad smell coming from the sink.";
			}
			else if (Application.loadedLevel == 4) 
			{
				message = "Dishes and pots covered in encrusted and rotting food.";
			}
		}
		else if (item == "Stove")
		{
			message = "More rust and smelly stains...";
		}
		else if (item == "StoveCabinet")
		{
			message = "Mmm, I can't quite reach that...";
		}
		else if (item == "BasementDoor" || item == "DoorHole")
		{
			if (Application.loadedLevel == 3) 
			{
				message = "The door is sealed shut.  But I think I can crawl through that gap...";
			}
			else if (Application.loadedLevel == 4) 
			{
				message = "The door is locked from the other side. There is a breach \n at the base, it's big enough for a small child to crawl through....";
			}
		}
		else if (item == "Room Top Stairs")
		{
			message = "It's way too dark up there.... maybe I shouldn't go.";
		}
		else if (item == "keyOne")
		{
			message = "I think I can make out the shape of \n an old, rusty key.";
		}
		else if (item == "GroundStairsBase")
		{
			message = "They lead upstairs. They look dubiously stable but I think \n I will chance it. God, I hope Robbie didn\'t wander in here...";
		}
		else if (item == "BasementStairs")
		{
			message = "It's completely dark down there. I am really scared \n now, how am I gonna get back up?";
		}
		else if (item == "Rubbish")
		{
			message = "The light is too faint to make out the contents of these \n but they don't smell nice.....";
		}
		else if (item == "OtherRoom")
		{
			message = "Something behind this door blocks it from moving completely.";		
		}
		else if (item == "BedroomBackDoor")
		{
			message = "This door is locked and boarded up. Whatever is \n in there won't easily get out.";		
		}
		else if (item == "BedroomDoor")
		{
			message = "This door is locked.";		
		}
		else if (item == "BathroomDoor")
		{
			message = "It's kept shut with an old padlock, but \n I think it may still work.";		
		}
		else if (item == "TV1")
		{
			message = "An old tv with a smashed screen. It's facing the back \n end of the room, behind that curtain.";		
		}
		else if (item == "Clock")
		{
			message = "It looks like it stopped a long time ago...";		
		}
		else if (item == "Chain")
		{
			message = "Oh my, what are these here for?! \n I don't like the look of this....";		
		}
		else if (item == "keyTwo")
		{
			message = "It's a brass key. It looks like it could open a padlock.";		
		}
		else if (item == "Cell Cage")
		{
			message = "It's... a cage. There are dirty dishes by the gate and... \n dark stains inside it. It probably isn't food...";		
		}
		else if (item == "Loo")
		{
			message = "The smell coming out of that is simply undescribeable.";		
		}
		else if (item == "FloorHole")
		{
			message = "A hole was ripped through the rotting floor. I think I can see the basement \n stairs from up here. As crazy as it would be I think I can jump down...";		
		}
		else if (item == "Altar")
		{
			message = "It's a book with archaic writings on it, a red stone and a...knife... \n covered in blood. Something really sinister happened in here.";		
		}
		else if (item == "wrong key")
		{
			message = "This key doesn't fit this lock.";
		}
		else if (item == "hint")
		{
			if (Application.loadedLevel == 3) 
			{
				message = "The answer to all those people gone missing is here, I know it!";
			}
			else if (Application.loadedLevel == 4) 
			{
				message = "Robbie has been missing for two days now, \n I hope he didn\'t come venturing down here.";
			}	
		}
		else message = string.Empty;
		
		// Reached on every path, including unlisted names, so each call restarts the countdown at
		// 4 s.
		startTimer();
	}
	
	/// <summary>
	/// Both branches enable the docText GUIText and write into it. Only the name diary has text;
	/// any other name shows Empty.
	/// </summary>
	public virtual void setDocument(string item)
	{
		if (item == "diary") 
		{
			document = "July 24th, 2001\nRobbie today discovered a new abandoned house, he's always wandering\nalone around the village, no wander his parents are always so worried.\nTwo summers ago I got totally lost while following one of the mountain\ntrails, that\'s where I first met him, he showed me the way back.\nHe\'s so smart for an eight year old... and so adventurous.... since\nthen we kept each other company every summer, exploring the lonely\nstreets, chasing the ghosts of the villagers from before this place\nbecame so empty...almost eerie....";
			((GUIText) GameObject.Find("docText").GetComponent(typeof(GUIText))).enabled = true;
			((GUIText) GameObject.Find("docText").GetComponent(typeof(GUIText))).text = document;
		}
		else 
		{
			document = "Empty";
			((GUIText) GameObject.Find("docText").GetComponent(typeof(GUIText))).enabled = true;
			((GUIText) GameObject.Find("docText").GetComponent(typeof(GUIText))).text = document;
		}
	}
	
	public virtual void puzzleResponse()
	{
		string[] responses = null;
		// Only the first three slots are filled. Random.Range(0, 3) with ints returns 0, 1 or 2,
		// so the unset slots are never picked.
		responses = new string[10];
		responses[0] = "This doesn't work here.";
		responses[1] = "I don't think this is a good idea.";
		responses[2] = "I can't use this like that.";
		
		message = responses[Random.Range(0, 3)];
	}
	
	/// <summary>
	/// Level 4 maps to girl and level 3 to boy; any other level leaves gameMode as it was.
	/// </summary>
	public virtual void checkLevel()
	{
		if (Application.loadedLevel == 4) 
		{
			gameMode = "girl";
		}
		else if (Application.loadedLevel == 3) 
		{
			gameMode = "boy";
		}
	}
	public virtual void Main(){}
}
