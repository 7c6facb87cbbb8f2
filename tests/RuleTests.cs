// The rules the jobs rest on, case by case: stages and levels, hints, puzzles, sizes, taps, moves.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the game's rules as tables of cases. These cover the level and stage that NextLevel and
/// Continue give for each saved stage, the hint shown for each stage in the room and in the girl's
/// house, and item use on puzzles. They also cover the pad size picked by screen width, the double
/// tap's cancel, the house's places and closing a level. Each row goes through the shared Play host
/// and checks the level name, the saved stage or the logged and drawn state.
/// </summary>
public class RuleTests : Play
{
	/// <summary>
	/// Stages 4, 7 and 8 share this hint in both levels.
	/// </summary>
	const string Mystery = "The mystery of the disappearings is in this house, I know it....";

	/// <summary>
	/// Returns everything in the box after the six-character "Hint:\n" label.
	/// </summary>
	static string HintOf(string box) => box.Substring(box.IndexOf("Hint:\n") + 6);

	[Theory]
	[InlineData(0, "scene 2", 1)]
	[InlineData(1, "house (intro)", 2)]
	[InlineData(2, "scene 2", 3)]
	[InlineData(3, "house (child)", 8)]
	[InlineData(5, "house (child)", 7)]
	[InlineData(6, "house (child)", 8)]
	[InlineData(7, "scene 2", 9)]
	[InlineData(8, "scene 2", 10)]
	[InlineData(9, "house (girl)", 11)]
	[InlineData(10, "house (girl)", 11)]
	[InlineData(11, "scene 2", 12)]
	[InlineData(13, "scene 2", 1)]
	public void NextLevelLoadsEachStagesNextLevelAndStage(int stage, string level, int next)
	{
		// No level is given, so the message is sent while the menu is up; stage 13 wraps back to
		// 1, for example.
		Start(stage);
		Run("send Transitioner NextLevel", "wait 1");
		Assert.Equal(level, Level);
		Assert.Equal(next, Save);
		NoErrors();
	}

	// Stage 8: MenuTests.ContinueLoadsTheLevelOfTheSavedStage.
	[Theory]
	[InlineData(0, "scene 2", 1)]
	[InlineData(1, "scene 2", 1)]
	[InlineData(2, "house (intro)", 2)]
	[InlineData(3, "scene 2", 3)]
	[InlineData(7, "house (child)", 7)]
	[InlineData(9, "scene 2", 9)]
	[InlineData(10, "scene 2", 10)]
	[InlineData(11, "house (girl)", 11)]
	[InlineData(12, "scene 2", 12)]
	public void ContinueLoadsTheLevelSetUpForEachStage(int stage, string level, int saved)
	{
		// Continue loads the level set up for the saved stage and keeps that stage, except that
		// stage 0 becomes 1.
		Start(stage);
		Run("click Continue", "wait 2");
		Assert.Equal(level, Level);
		Assert.Equal(saved, Save);
		NoErrors();
	}

	[Fact]
	public void ContinueWithNoSaveLeavesTheMenuUp()
	{
		Start();
		Run("click Continue", "wait 2");
		Assert.Equal("menu", Level);
		// Only the menu's own load is logged, and no save file is ever written.
		Assert.Single(lines, l => l.StartsWith("[level]"));
		Assert.Contains("button: Continue", PlayerLoop.gui);
		Assert.False(Get<MenuSequence>("MenuCamera").gameStarted);
		Assert.False(File.Exists(prefs));
		NoErrors();
	}

	[Theory]
	[InlineData(1, "I should have a look around.... Memory dig...\nMaybe snoop")]
	[InlineData(2, "")]
	[InlineData(3, "I should keep looking around the room, find some more clues.....\n")]
	[InlineData(4, Mystery)]
	[InlineData(5, "")]
	[InlineData(7, Mystery)]
	[InlineData(8, Mystery)]
	[InlineData(9, "I need to find the other half of that article I found... Then \nmaybe")]
	[InlineData(10, "I need to find the other half of that article I found... Then, \nmaybe")]
	[InlineData(11, "Robbie has been missing for over a day now...")]
	[InlineData(12, "I remember now....")]
	public void RoomHintFollowsTheStage(int stage, string hint)
	{
		Start(stage: 3, level: 1);
		// The stage is changed after the level has loaded, so the hint follows the stage saved
		// just before the box opens.
		Run("wait 1", "send Transitioner SaveLevel " + stage, "key Escape");
		string shown = HintOf(Box);
		Assert.StartsWith(hint, shown);
		// StartsWith with an empty hint always passes, so this check is what shows that the hint
		// is empty exactly when expected.
		Assert.Equal(hint == "", shown == "");
	}

	[Theory]
	[InlineData(1, "I should have a look around.... Memory dig...\nMaybe snoop")]
	[InlineData(2, "")]
	[InlineData(3, "I should keep looking around the room, find some more clues.....\n")]
	[InlineData(4, Mystery)]
	[InlineData(6, "")]
	[InlineData(7, Mystery)]
	[InlineData(8, Mystery)]
	[InlineData(9, "I need to find the other half of that article I found... Then maybe, \nuse")]
	[InlineData(10, "I need to find the other half of that article I found... Then maybe, \nuse")]
	[InlineData(11, "Robbie has been missing for two days now...")]
	[InlineData(12, "I remember now....")]
	public void HouseHintFollowsTheStage(int stage, string hint)
	{
		Start(stage: 11, level: 4);
		Run("wait 1", "send Transitioner SaveLevel " + stage, "key Escape");
		string shown = HintOf(Box);
		Assert.StartsWith(hint, shown);
		Assert.Equal(hint == "", shown == "");
	}

	// The item goes in use from the bag, then a double tap on the puzzle.
	[Theory]
	[InlineData("", "jewel", "largeDrawer4", null)]
	[InlineData("", "ruler", "Desk", null)]
	[InlineData("doubletap caseCover", "jewel", "caseCover", "caseUnlock")]
	public void UsingAnItemOnAPuzzleSolvesItOrGivesAWrongUseLine(string before, string item, string puzzle, string sound)
	{
		Start(stage: 3, level: 1);
		Run("wait 3", before, "doubletap " + item, "tap InventoryBtn", "wait 0.5", "doubletap " + item, "doubletap " + puzzle);
		// When unsolved, a wrong-use line shows and the item stays in the first slot; when solved,
		// the puzzle's sound plays, the slot empties and the item is parented under the puzzle.
		if (sound == null)
		{
			Assert.Contains(Caption, WrongLines);
			Assert.Equal(item, Get<Slot>("Slot1").content);
		}
		else
		{
			Assert.True(Heard(sound));
			Assert.Equal("null", Get<Slot>("Slot1").content);
			Assert.Equal(puzzle, Find(item).transform.parent.name);
		}
		NoErrors();
	}

	// Through play the panel is still Movable then, so its double tap pulls the chest out instead.
	[Fact]
	public void TheSmallKeyOnTheChestPanelBeforeThePullGivesAWrongUseLine()
	{
		Start(stage: 1, level: 1);
		Run("wait 1");
		Puzzles puzzles = Get<Puzzles>("Caption");
		// The puzzle check is called directly, with the small key as the item.
		puzzles.checkPuzzle("chestPanel", "smallKey");
		Run("wait 0.5");
		Assert.Contains(Caption, WrongLines);
		Assert.False(puzzles.chestOpened);
		Assert.False(Played("chest", "chestOpen"));
		NoErrors();
	}

	[Theory]
	[InlineData(480, 80)]
	[InlineData(481, 120)]
	[InlineData(1024, 120)]
	[InlineData(1025, 160)]
	[InlineData(1280, 160)]
	[InlineData(1281, 200)]
	public void ScreenWidthPicksTheSizeSet(int width, float pad)
	{
		Start(stage: 3, level: 1, width: width);
		// Widths up to 480 give 80, up to 1024 give 120, up to 1280 give 160, and wider gives 200;
		// for example, 1025 gets 160.
		Assert.Equal(pad, Get<GUITexture>("LeftTouchPad").pixelInset.width);
	}

	[Fact]
	public void DoubleTapCancelsThePendingSingleTapsLineOnlyOnce()
	{
		Start(stage: 3, level: 1);
		// The single-tap line pending from the double tap never shows, but the next tap on its own
		// still does.
		Run("doubletap glue", "wait 0.5");
		Assert.Equal("", Caption);
		Run("tap glue");
		Assert.StartsWith("A tube of glue", Caption);
		NoErrors();
	}

	[Theory]
	[InlineData("BasementStairs", "stairs", "PositionBasement")]
	[InlineData("GroundStairsBase", "stairs", "PositionUpstairs")]
	[InlineData("StairsTop", "stairs", "PositionEntrance")]
	[InlineData("FloorHole", "tumble", "PositionBasementStairs")]
	public void EachPlaceHasItsSoundAndMarker(string place, string sound, string marker)
	{
		Start(stage: 11, level: 4);
		// Each place plays its sound and moves the girl onto its marker within 3 s.
		Run("wait 1", "send House enableMainCam", "doubletap " + place, "wait 3");
		Assert.True(Heard(sound));
		Assert.Equal(Find(marker).transform.position, Find("girl").transform.position);
		NoErrors();
	}

	[Theory]
	[InlineData(8, 3, "StairsTop")]
	[InlineData(11, 4, "DoorHole")]
	public void EachHouseLevelHoldsOnlyThePlacesOfItsOwnCharacter(int stage, int level, string otherPlace)
	{
		Start(stage, level);
		Run("wait 12", "send House enableMainCam", "doubletap " + otherPlace, "tap table");
		// The other character's place is not in the level, so the host reports it, and taps still
		// give lines.
		Assert.Contains("[host] no object named " + otherPlace, lines);
		Assert.NotEqual("", Caption);
		NoErrors();
	}

	[Theory]
	[InlineData(7, "scene 2", 9)]
	[InlineData(8, "scene 2", 10)]
	[InlineData(11, "house (child)", 11)]
	public void CloseLevelSavesTheBranchTakenOrLeavesTheLevelOpen(int stage, string level, int saved)
	{
		// All rows start at the child's house: stages 7 and 8 leave for the room and save 9 and
		// 10, while stage 11 stays in the level with its stage kept.
		Start(stage, 3);
		Run("send House performAction close level", "wait 1");
		Assert.Equal(level, Level);
		Assert.Equal(saved, Save);
		NoErrors();
	}
}
