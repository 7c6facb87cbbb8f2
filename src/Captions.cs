/*
 * Room captions and documents, built on the house's caption behaviour. setMessage and setDocument
 * hide the base methods with new, so a call made through a HouseCaptions reference, as
 * ThirdPersonCollisions makes, reaches the base versions and not these. Both are iterators, so
 * their bodies run only when enumerated, for example by StartCoroutine. setMessage fills message
 * from the tapped object's name or a hint key. setDocument writes the room's papers and photo to
 * docText and leaves everything else to the base method.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Captions : HouseCaptions
{
	/// <summary>
	/// The room's lines. The message is set at once and, unlike the house's lines, the caller
	/// starts the timer itself.
	/// </summary>
	public new IEnumerator setMessage(string item)
	{
		// A name with no line of its own here, including hint4, leaves the message empty.
		if (item == "chest")
		{
			message = "My old toy chest... I used to hide all my treasures in there.";
		}
		else if (item == "chestCase" || item == "chestPanel")
		{
			message = "It's locked. The key was tiny... I always kept it \n somewhere nobody else would ever look.";
		}
		else if (item == "jewel box" || item == "caseBase")
		{
			message = "The jewel case grandma gave me. I never \n had any real jewels to put in it, though.";
		}
		else if (item == "caseCover")
		{
			message = "There's an empty setting in the middle of the lid... \n something's missing from it.";
		}
		else if (item == "jewel")
		{
			message = "A big glass jewel... I'm sure it came off something of mine.";
		}
		else if (item == "smallKey")
		{
			message = "A tiny brass key! It looks like it fits something small...";
		}
		else if (item == "ruler")
		{
			message = "My old school ruler. It's thin enough to slide into a gap...";
		}
		else if (item == "glue")
		{
			message = "A tube of glue. Amazingly, it hasn't dried up yet.";
		}
		else if (item == "Desk")
		{
			message = "My old desk. There's enough room on it to lay things out flat.";
		}
		else if (item == "largeDrawer4")
		{
			message = "This drawer always jammed. I used to pry it open \n with something thin and flat...";
		}
		else if (item == "paperOne")
		{
			message = "A scrap of old newspaper... it's been torn in half.";
		}
		else if (item == "paperTwo")
		{
			message = "Another scrap of that newspaper... \n the torn edges look like they'd match.";
		}
		else if (item == "Photo (Girl)")
		{
			message = "A photo of me as a little girl... it's been torn down the middle.";
		}
		else if (item == "diary")
		{
			message = "My old diary! I wrote in it every single day of those summers.";
		}
		else if (item == "RoomDoor")
		{
			message = "The door is locked... I'm not leaving until I remember \n what happened that summer.";
		}
		else if (item == "hint1")
		{
			message = "I should have a look around.... Memory dig... \n Maybe snoop inside the drawers, under the bed...";
		}
		else if (item == "hint2")
		{
			message = "I should keep looking around the room, find some more clues..... \n Check the drawers, maybe look for the other half of that picture...";
		}
		else if (item == "hint3")
		{
			message = "I need to find the other half of that article I found... \n Then maybe use something to piece it back together....";
		}
		else if (item == "hint5")
		{
			message = "I remember now.... that summer, that house... Robbie.";
		}
		else message = string.Empty;
		yield break;
	}
	
	/// <summary>
	/// Shows the room's documents on docText; the diary and anything else are left to the house's
	/// setDocument.
	/// </summary>
	public new IEnumerator setDocument(string item)
	{
		// Puzzles sits on the same Caption object, so this lookup relies on both components being
		// added there together.
		Puzzles puzzles = (Puzzles) GetComponent(typeof(Puzzles));
		string firstHalf = "VILLAGE MYSTERY DEEPENS\nHikers and summer visitors have gone missing around the village\nfor years now, and not one of them has ever been found. Police\nstill say there is no link between the cases...";
		string secondHalf = "...Now an eight year old local boy, Robbie, has disappeared. He was\nlast seen on the 25th of July, heading for the abandoned houses at\nthe edge of the village. A girl who often played with him told\npolice he had found \"a new house to explore\". The search goes on.";
		if (item == "Photo (Girl)")
		{
			// flashOneComplete decides whether the photo reads as whole or still torn.
			if (puzzles.flashOneComplete)
			{
				document = "The two halves fit together... it's me and Robbie, our last summer together.\nHe's holding up his torch like a trophy... a few days later he was gone.";
			}
			else
			{
				document = "A faded photo of me, eight or nine, grinning with a gap in my teeth.\nSomeone tore it down the middle... whoever stood beside me is gone.\nWhy can't I remember who it was?";
				// Putting the photo down then loads the first flashback.
				puzzles.flashOneActivate = true;
			}
		}
		else if (item == "paperOne")
		{
			document = firstHalf;
		}
		else if (item == "paperTwo")
		{
			// Once the halves are glued, at the end, the whole article is read.
			document = puzzles.gameOver ? firstHalf + "\n" + secondHalf : secondHalf;
		}
		else
		{
			// The diary and any other name go to the base setDocument, and this method stops
			// without touching docText.
			base.setDocument(item);
			yield break;
		}
		((GUIText) GameObject.Find("docText").GetComponent(typeof(GUIText))).enabled = true;
		((GUIText) GameObject.Find("docText").GetComponent(typeof(GUIText))).text = document;
	}
	
	/// <summary>
	/// Sets the inherited stopWatch to the given seconds and raises count; callers use this after
	/// setMessage.
	/// </summary>
	public virtual void startTimer(float seconds)
	{
		stopWatch = seconds;
		count = true;
	}
}
