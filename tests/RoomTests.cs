// The room (`scene 2`).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays level 1, the room, from the stage written before start. It covers the opening narration
/// and the training after it, hint and tap lines with their timing, items going into the bag and
/// onto puzzles, drawers, the chest and door, documents, crouching, footsteps and the back-key hint
/// screen. Many tests wait 33 s first: the opening hands control back by 31 s, and the right pad
/// only turns on two seconds after that. Each test reads only what the host logs and draws, and
/// ends with NoErrors.
/// </summary>
public class RoomTests : Play
{
	[Fact]
	public void OpeningNarratesThenGivesControlBackAndStartsTrainingTwoSecondsLater()
	{
		Start(stage: 1, level: 1);
		Run("wait 5");
		Assert.Contains("camera: CutsceneCamera", Shown());
		Assert.True(Played("CutsceneCamera", "RoomOpening") && Heard("cs1a2"));
		Assert.Contains("my mum couldn't believe", Get<GUIText>("SequenceText").text);
		// At 5 + 26 = 31 s control is back in Main mode and the narration text is off, but the
		// right pad is still off.
		Run("wait 26");
		PlayerCollisions player = Get<PlayerCollisions>("First Person Controller");
		Assert.True(player.enabled);
		Assert.Equal("Main", player.gameMode);
		Assert.Contains("camera: Main Camera", Shown());
		Assert.True(Heard("cs1e"));
		Assert.False(Get<GUIText>("SequenceText").enabled);
		Assert.False(Get<GUITexture>("RightTouchPad").enabled);
		Run("wait 2");
		// Two seconds later, at 33 s, the right pad turns on.
		Assert.True(Get<GUITexture>("RightTouchPad").enabled);
		NoErrors();
	}

	[Fact]
	public void TrainingStepsThroughThePadsToTheFirstHint()
	{
		Start(stage: 1, level: 1);
		Run("wait 33");
		Assert.False(Get<GUITexture>("LeftTouchPad").enabled);
		// Each step turns on the next control: a drag on the right pad turns on the left pad, and
		// a drag on the left pad turns on the crouch button.
		Run("drag RightTouchPad");
		Assert.True(Get<GUITexture>("LeftTouchPad").enabled);
		Assert.False(Get<GUITexture>("CrouchBtn").enabled);
		Run("drag LeftTouchPad");
		Assert.True(Get<GUITexture>("CrouchBtn").enabled);
		Run("tap CrouchBtn");
		Assert.StartsWith("- Tap on items of interest", Get<GUIText>("Instructions").text);
		// The instructions move on after 6 s, and 8 s after that they are gone and the first hint
		// shows.
		Run("wait 6");
		Assert.StartsWith("- View the Inventory", Get<GUIText>("Instructions").text);
		Assert.True(Get<GUITexture>("InventoryBtn").enabled && Get<GUITexture>("itemIcon").enabled);
		Run("wait 8");
		Assert.False(Get<GUIText>("Instructions").enabled);
		Assert.True(Heard("hint1"));
		Assert.StartsWith("I should have a look around", Caption);
		NoErrors();
	}

	// The double tap's cancel: see RuleTests.
	[Fact]
	public void StageHintShowsForSixSecondsAndATapsLineForFour()
	{
		Start(stage: 3, level: 1);
		// The hint is up at 5 s, still up at 9.5 s and gone by 10.5 s.
		Run("wait 5");
		Assert.StartsWith("I should keep looking around the room", Caption);
		Run("wait 4.5");
		Assert.NotEqual("", Caption);
		Run("wait 1");
		Assert.Equal("", Caption);
		Run("tap diary");
		Assert.Equal("My old diary! I wrote in it every single day of those summers.", Caption);
		// A tap's line is still up at 2.5 s and gone at 4 s.
		Run("wait 2.5");
		Assert.NotEqual("", Caption);
		Run("wait 1.5");
		Assert.Equal("", Caption);
		NoErrors();
	}

	[Fact]
	public void DoubleTapFillsTheFirstFreeSlotsAndThePhotoGivesThePaper()
	{
		Start(stage: 3, level: 1);
		// Slots fill in order, and an empty slot holds the string "null", not a null reference.
		Run("wait 3", "doubletap jewel", "doubletap ruler", "doubletap Photo (Girl)");
		Assert.Equal("jewel", Get<Slot>("Slot1").content);
		Assert.Equal("ruler", Get<Slot>("Slot2").content);
		Assert.Equal("null", Get<Slot>("Slot3").content);
		Assert.Equal(Find("Slot2").transform.position, Find("ruler").transform.position);
		// The photo is not stored: it is destroyed and paperOne becomes active.
		Assert.Null(Find("Photo (Girl)"));
		Assert.True(Find("paperOne").active);
		// There is one collect sound for each double tap, the photo's included.
		Assert.Equal(3, Count("[sound] collect (First Person Controller)"));
		NoErrors();
	}

	[Fact]
	public void BagShowsTheInventoryAndADoubleTapPutsTheItemInUse()
	{
		Start(stage: 3, level: 1);
		Run("wait 3", "doubletap jewel");
		// With nothing in use, the item icon shows the inventory texture at alpha 0.1.
		Assert.Contains("texture itemIcon: inventory alpha 0.1", Shown());
		// The test waits half a second for the bag to open before it reads the screen.
		Run("tap InventoryBtn", "wait 0.5");
		string bag = Shown();
		Assert.Contains("camera: InventoryCamera", bag);
		Assert.DoesNotContain("texture LeftTouchPad", bag);
		Assert.True(Played("InventoryCamera", "InventoryIn") && Played("bag", "OpenBag"));
		Assert.True(Heard("bagOpen", "First Person Controller"));
		// A double tap on an item inside the bag puts it in use and brings back the main camera.
		Run("doubletap jewel");
		string back = Shown();
		Assert.Contains("camera: Main Camera", back);
		Assert.Contains("texture itemIcon: jewelTex alpha 1", back);
		Assert.Equal("jewel", Get<PlayerCollisions>("First Person Controller").inUse);
		// A tap on the bag icon closes the bag again.
		Run("tap InventoryBtn", "wait 0.5", "tap InventoryBtn");
		Assert.Contains("camera: Main Camera", Shown());
		Assert.Equal("Main", Get<PlayerCollisions>("First Person Controller").gameMode);
		NoErrors();
	}

	// Wrong items: see RuleTests.
	[Fact]
	public void RulerOnDrawerFourUnlocksItAndLeavesTheBag()
	{
		Start(stage: 3, level: 1);
		// The steps are: pick up the ruler, open the bag, put the ruler in use, then double tap
		// the drawer.
		Run("wait 3", "doubletap ruler", "tap InventoryBtn", "wait 0.5", "doubletap ruler", "doubletap largeDrawer4");
		Assert.True(Heard("drawUnlock"));
		// The unlocked drawer is tagged Drawer, the ruler is destroyed, and the slot and in-use
		// item both go back to "null".
		Assert.Equal("Drawer", Find("largeDrawer4").tag);
		Assert.Equal("null", Get<Slot>("Slot1").content);
		Assert.Null(Find("ruler"));
		Assert.Equal("null", Get<PlayerCollisions>("First Person Controller").inUse);
		Assert.Contains("texture itemIcon: inventory alpha 0.1", Shown());
		NoErrors();
	}

	[Fact]
	public void GlueOnBothPapersOnTheDeskLoadsTheGirlsHouse()
	{
		Start(stage: 9, level: 1);
		Run("wait 3", "doubletap paperOne", "doubletap paperTwo", "doubletap glue");
		foreach (string paper in new[] { "paperOne", "paperTwo" })
			Run("tap InventoryBtn", "wait 0.5", "doubletap " + paper, "doubletap Desk");
		Assert.Equal("Desk", Find("paperTwo").transform.parent.name);
		// Glue used on the first paper loads the girl's house and saves stage 11.
		Run("tap InventoryBtn", "wait 0.5", "doubletap glue", "doubletap paperOne", "wait 1");
		Assert.Equal("house (girl)", Level);
		Assert.Equal(11, Save);
		NoErrors();
	}

	// The door at the end: FinalStage...
	[Fact]
	public void DoubleTapPullsTheChestAndCaseOutOnceAndTheDoorStaysLocked()
	{
		Start(stage: 1, level: 1);
		// The second double tap on the panel gets the locked line.
		Run("wait 33", "doubletap chestPanel", "doubletap chestPanel");
		Assert.True(Played("chest", "chestPullOut"));
		Assert.StartsWith("It's locked.", Caption);
		Run("doubletap caseCover", "doubletap RoomDoor");
		Assert.True(Played("jewel box", "pullCaseOut"));
		Assert.All(new[] { "chestCase", "chestPanel", "caseBase", "caseCover" }, n => Assert.Equal("Puzzle", Find(n).tag));
		// Four double taps give three move sounds, so not every one of them moves something.
		Assert.Equal(3, Count("[sound] moveSound (First Person Controller)"));
		Assert.StartsWith("The door is locked...", Caption);
		Assert.False(Played("door4", "openDoor"));
		NoErrors();
	}

	[Fact]
	public void DoubleTapSlidesADrawerOutThenBackIn()
	{
		Start(stage: 3, level: 1);
		Transform unit = Find("drawerUnit1").transform;
		Run("doubletap largeDrawer1", "wait 1");
		// The unit goes out to z = 4 and back to 4.5, checked to three decimals, with one drawer
		// sound for each move.
		Assert.Equal(4f, unit.position.z, 3);
		Run("doubletap largeDrawer1", "wait 1");
		Assert.Equal(4.5f, unit.position.z, 3);
		Assert.Equal(2, Count("[sound] drawMove (First Person Controller)"));
		NoErrors();
	}

	[Fact]
	public void ReadingShowsTheDocumentPuttingItDownDropsTheKeyAndThePhotoLoadsTheIntro()
	{
		Start(stage: 1, level: 1);
		Run("wait 33", "doubletap diary");
		string reading = Shown();
		Assert.Contains("text docText: July 24th, 2001", reading);
		Assert.Contains("gui texture diaryTex", reading);
		// While the document is shown, the touch pads are hidden.
		Assert.DoesNotContain("texture RightTouchPad", reading);
		Run("doubletap diary");
		string after = Shown();
		Assert.DoesNotContain("docText", after);
		Assert.DoesNotContain("diaryTex", after);
		// Putting the diary down drops the small key.
		Assert.True(Find("smallKey").active && Heard("keyDrop"));
		// Reading the diary after taking the photo loads the intro flashback and saves stage 2.
		Run("doubletap Photo (Girl)", "doubletap diary", "wait 1");
		Assert.Equal("house (intro)", Level);
		Assert.Equal(2, Save);
		NoErrors();
	}

	[Fact]
	public void FinalStageOpensTheArticleThenTheDoorAndTheNextDocumentEndsTheGame()
	{
		Start(stage: 12, level: 1);
		Run("wait 3");
		// At stage 12 the article is already open by 3 s.
		Assert.Contains("Robbie, has disappeared", Get<GUIText>("docText").text);
		Assert.Contains("gui texture letterTex", Shown());
		// Putting the letter down plays its drop sound and the last hint.
		Run("wait 4", "doubletap diary", "wait 2.5");
		Assert.True(Heard("letterDrop") && Heard("hint5"));
		Assert.StartsWith("I remember now", Caption);
		Run("doubletap RoomDoor");
		Assert.True(Heard("bedroomOpen") && Played("door4", "openDoor"));
		// Opening and closing the diary once more returns to the menu and resets the saved stage
		// to 0.
		Run("doubletap diary", "doubletap diary", "wait 1");
		Assert.Equal("menu", Level);
		Assert.Equal(0, Save);
		NoErrors();
	}

	[Theory]
	[InlineData(1, "wait 33", "paperTwo", 8)]
	[InlineData(3, "doubletap Photo (Girl)", "paperOne", 7)]
	public void DoubleTapOnAPaperLoadsTheChildsHouse(int stage, string before, string paper, int next)
	{
		Start(stage, 1);
		// The paper that leads to the child's house depends on the stage: paperTwo after training
		// at stage 1 saves stage 8, and paperOne after the photo at stage 3 saves stage 7.
		Run(before, "doubletap " + paper, "wait 1");
		Assert.Equal("house (child)", Level);
		Assert.Equal(next, Save);
		NoErrors();
	}

	[Fact]
	public void HoldingCrouchLowersTheCameraAndLettingGoRaisesIt()
	{
		Start(stage: 3, level: 1);
		Transform camera = Find("Main Camera").transform;
		GUITexture button = Get<GUITexture>("CrouchBtn");
		Run("wait 1", "hold CrouchBtn");
		// While held, the camera drops to about 1 and the button alpha is 0.8; once released, the
		// camera is back between 1.6 and 1.7 and the alpha is 0.4.
		Assert.InRange(camera.position.y, 0.89f, 1.001f);
		Assert.Equal(0.8f, button.color.a);
		Run("release");
		Assert.InRange(camera.position.y, 1.599f, 1.71f);
		Assert.Equal(0.4f, button.color.a);
		NoErrors();
	}

	[Fact]
	public void AFingerOnTheMovePadPlaysFootstepsUntilLifted()
	{
		Start(stage: 3, level: 1);
		AudioSource steps = Get<AudioSource>("First Person Controller");
		Run("wait 1", "hold RightTouchPad");
		// Holding the right pad plays no steps, while holding the left pad does.
		Assert.False(steps.isPlaying);
		Run("release", "hold LeftTouchPad");
		Assert.True(steps.isPlaying);
		Run("release");
		Assert.False(steps.isPlaying);
		NoErrors();
	}

	[Fact]
	public void BackKeyShowsTheHintScreenDoneResumesAndQuitGoesToTheMenu()
	{
		Start(stage: 3, level: 1);
		Run("wait 5", "key Escape");
		Assert.Contains("Movement - touch and drag the bottom corners", Box);
		Assert.Contains("Hint:\nI should keep looking around the room", Box);
		// While the hint box is up the pads are hidden, and Done brings them back.
		Assert.DoesNotContain("texture LeftTouchPad", Shown());
		Run("click Done");
		Assert.Null(Box);
		Assert.Contains("texture LeftTouchPad", Shown());
		// Quit on the hint screen leads back to the menu.
		Run("key Escape", "click Quit", "wait 1");
		Assert.Equal("menu", Level);
		NoErrors();
	}
}
