// The story's stages, the intro flashback and the two houses.
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the intro flashback and the two house levels through the shared Play host. Each test
/// writes a saved stage and loads a level by number: 2 for the flashback, 3 for the child's house
/// and 4 for the girl's. It then drives the level with typed commands such as waits, taps, double
/// taps and sent messages. The checks read what the host logged or drew, such as captions, sounds,
/// animations, the rendering camera, object positions and the saved stage. Each test ends by
/// requiring that no error was logged.
/// </summary>
public class HouseTests : Play
{
	// NextLevel: see RuleTests; stage 3: RoomTests.StageHint..., stage 12: RoomTests.FinalStage...
	[Theory]
	[InlineData(9)]
	[InlineData(10)]
	public void LoadingAStageRestoresTheRoomAndPlaysItsHint(int stage)
	{
		// Level 1 is the room, and stages 9 and 10 are the saves that NextLevel gives when leaving
		// the child's house.
		Start(stage, 1);
		Run("wait 5");
		Assert.True(Played("chest", "chestOpen"));
		// In both stages the three items carry the Collectible tag again.
		Assert.All(new[] { "ruler", "paperTwo", "glue" }, n => Assert.Equal("Collectible", Find(n).tag));
		Assert.True(Heard("hint3"));
		Assert.StartsWith("I need to find the other half", Caption);
		// Find skips destroyed objects, so null means the photo is gone at stage 9; at stage 10
		// the jewel sits under the case cover instead.
		if (stage == 9) Assert.Null(Find("Photo (Girl)"));
		else Assert.Equal("caseCover", Find("jewel").transform.parent.name);
		NoErrors();
	}

	[Fact]
	public void IntroDialogueFollowsTheShotsThenLoadsTheRoomAtStageThree()
	{
		Start(stage: 2, level: 2);
		// The torch material is read before the first wait, so its alpha can be compared at 2 s
		// (0) and after the sequence (1).
		Material torch = Get<FlashBackSequence>("FlashBack").girlTorch;
		Run("wait 2");
		Assert.Contains("camera: CutsceneCam", Shown());
		Assert.Contains("all the missing visitors", Caption);
		Assert.Equal(0f, torch.color.a);
		Run("wait 5");
		Assert.StartsWith("D: 'Yes, and you should stop", Caption);
		// 2 + 5 + 32 = 39 s in all, long enough for the whole flashback to end and the next level
		// to load.
		Run("wait 32");
		// Assert.Equal on sequences checks both order and count: seven shots, with IntroFaces
		// played twice.
		Assert.Equal(new[] { "IntroZoomIn", "IntroFaces", "IntroHouseCloseUp", "IntroRightSide", "IntroBehind", "IntroFaces", "IntroZoomOut" }, Anims("CutsceneCam"));
		// Each of the seven clips, cs2a to cs2g, must be logged exactly once and in order, all
		// from the cutscene camera.
		Assert.Equal(new[] { "a", "b", "c", "d", "e", "f", "g" }.Select(c => $"[sound] cs2{c} (CutsceneCam)"), lines.Where(l => l.StartsWith("[sound] cs2")));
		Assert.Equal(1f, torch.color.a);
		Assert.Equal("scene 2", Level);
		// The flashback leaves at stage 3, the same stage NextLevel gives from stage 2.
		Assert.Equal(3, Save);
		NoErrors();
	}

	[Fact]
	public void ChildIntroFliesOverForElevenSecondsThenGivesTheMainCameraBack()
	{
		Start(stage: 7, level: 3);
		Run("wait 1");
		Assert.True(Played("CutsceneCamera", "HouseIntroOne"));
		// At 10 s the flyover camera still renders, and by 11.5 s the main camera is back.
		Run("wait 9");
		Assert.Contains("camera: CutsceneCamera", Shown());
		Run("wait 1.5");
		Assert.Contains("camera: Main Camera", Shown());
		// The level's fade from black ends once, and does not come back every 3 s.
		Run("send Fader beginLevel", "wait 2.6");
		Assert.DoesNotContain("theTexture", Shown());
		NoErrors();
	}

	[Fact]
	public void GirlIntroMakesTheTorchOpaqueAndEnableMainCamShowsTheHint()
	{
		Start(stage: 11, level: 4);
		HousePuzzles house = Get<HousePuzzles>("House");
		// As the intro flashback leaves the shared materials.
		house.girlTorch.color = house.girlFlare.color = new Color(1, 1, 1, 0);
		Run("wait 1");
		Assert.True(Played("CutsceneCamera", "girlHouseIntro"));
		// Within one second the intro raises both alphas from 0 to 1.
		Assert.Equal(1f, house.girlTorch.color.a);
		Assert.Equal(1f, house.girlFlare.color.a);
		Assert.Contains("camera: CutsceneCamera", Shown());
		// The message is sent directly instead of waiting for the cutscene to end.
		Run("send House enableMainCam");
		Assert.Contains("camera: Main Camera", Shown());
		Run("wait 2");
		Assert.StartsWith("Robbie has been missing for two days now", Caption);
		NoErrors();
	}

	[Theory]
	[InlineData(8, 3, "wait 12", "I think that's all garbage on the table.")]
	[InlineData(11, 4, "send House enableMainCam", "Old bottles and rotting food")]
	public void TapOnAThingShowsTheLinesOfItsLevel(int stage, int level, string before, string line)
	{
		Start(stage, level);
		// The before command gets past each level's intro: 12 s for the child's flyover, or the
		// enableMainCam message for the girl's.
		Run("wait 1", before, "wait 3", "tap table");
		Assert.StartsWith(line, Caption);
		NoErrors();
	}

	// The other places: see RuleTests.
	[Fact]
	public void DoorHoleFadesOutMovesTheChildOnceDarkAndLetsTapsBackIn()
	{
		Start(stage: 8, level: 3);
		Transform child = Find("Child").transform;
		Run("wait 12", "doubletap DoorHole");
		Assert.True(Heard("stairs"));
		Assert.Contains("gui texture theTexture", Shown());
		// During the fade a tap gives no caption, and the child has not moved yet.
		Run("tap table");
		Assert.Equal("", Caption);
		Assert.Equal(-2f, child.position.z);
		// Steps one frame at a time, at most 150 frames, until the child leaves z = -2, so the
		// next checks see the first frame after the move, when the fade texture is at full alpha.
		for (int frames = 0; child.position.z == -2f && frames < 150; frames++) Game.Frames(1);
		Assert.Equal(Find("PositionBasement").transform.position, child.position);
		Assert.Contains("gui texture theTexture alpha 1", Shown());
		Assert.True(Find("flames").active);
		// 1.5 s later, taps give lines again.
		Run("wait 1.5", "tap table");
		Assert.StartsWith("I think that's all garbage", Caption);
		Run("wait 6");
		Assert.DoesNotContain("theTexture", Shown());
		NoErrors();
	}

	[Fact]
	public void AKeyGoesInUseOpensItsDoorAndTheWrongKeyDoesNot()
	{
		Start(stage: 8, level: 3);
		// A double tap on the key takes it straight into use: the object is destroyed and the
		// in-use icon shows its texture.
		Run("wait 12", "doubletap keyOne");
		Assert.Null(Find("keyOne"));
		Assert.Contains("texture InUseIcon: keyOneTex alpha 1", Shown());
		Run("doubletap BathroomDoor");
		// The wrong door gives the no-fit line and plays no open animation.
		Assert.Equal("This key doesn't fit this lock.", Caption);
		Assert.False(Played("Door Bathroom", "bathroomDoorOpen"));
		Run("doubletap BedroomDoor");
		Assert.True(Heard("unlockSound") && Played("Door Bedroom", "bedroomDoorOpen"));
		// The door-opened sound is not heard at once, only by 2 s later.
		Assert.False(Heard("DoorOpenedSound"));
		Run("wait 2");
		Assert.True(Heard("DoorOpenedSound"));
		// Once the door is open the in-use icon is gone.
		Assert.DoesNotContain("InUseIcon", Shown());
		NoErrors();
	}

	// Close level: see RuleTests.
	[Fact]
	public void ChildEndFliesOverTheBasementBringsTheManAndMovesTheChild()
	{
		Start(stage: 7, level: 3);
		// The four messages are sent with no wait between them, and the checks read the state
		// right after.
		Run("wait 12", "send House childEndAnimation", "send House insertMan", "send House repositionChild");
		Assert.Contains("camera: CutsceneCamera", Shown());
		Assert.True(Played("CutsceneCamera", "BasementFlyover"));
		// The child's camera-relative control is off during the ending.
		Assert.False(Get<CameraRelativeControl>("Child").enabled);
		Assert.Equal(Find("manPos").transform.position, Find("mysteriousMan").transform.position);
		Assert.Equal(Find("PositionFinal").transform.position, Find("Child").transform.position);
		Assert.True(Played("Child", "Idle"));
		NoErrors();
	}

	[Fact]
	public void GirlEndZoomsToTheBackpackAndCloseLevelTwoLoadsTheFinalRoom()
	{
		Start(stage: 11, level: 4);
		Run("wait 1", "send House enableMainCam", "send House girlEndAnimation");
		Assert.True(Played("Girl", "idle") && Played("CutsceneCamera", "backpackZoom"));
		Assert.Contains("camera: CutsceneCamera", Shown());
		// The girl's camera-relative control is off while the camera zooms to the backpack.
		Assert.False(Get<CameraRelativeControl>("girl").enabled);
		Run("wait 2");
		Assert.True(Heard("hintG"));
		// Closing with the 2 argument loads the room and saves stage 12.
		Run("send House performAction close level 2", "wait 1");
		Assert.Equal("scene 2", Level);
		Assert.Equal(12, Save);
		NoErrors();
	}

	[Fact]
	public void TidyShowsOneFloorAtATimeAndShowsOrHidesTheCharacters()
	{
		Start(stage: 8, level: 3);
		// Joins the names of the active floor objects in a fixed order, so a single name means one
		// floor is shown and an empty string means none is.
		string Floors() => string.Join(",", new[] { "Altar", "table", "Clock" }.Where(n => Find(n).active));
		Run("send House setUpBasement");
		Assert.Equal("Altar", Floors());
		Run("send House setUpUpstairs");
		Assert.Equal("Clock", Floors());
		Run("send House setUpGround");
		Assert.Equal("table", Floors());
		Run("send House hideAll");
		Assert.Equal("", Floors());
		Run("send House hideGirl", "send House hideChild");
		Assert.False(Find("Girl").active || Find("Child").active);
		Run("send House showGirl", "send House showChild");
		Assert.True(Find("Girl").active && Find("Child").active);
		Assert.True(Played("Girl", "idle") && Played("Child", "Idle"));
		NoErrors();
	}

	// The hint by stage: see RuleTests.
	[Fact]
	public void BackKeyShowsTheHouseHintInTheHintStyleAndDoneHidesIt()
	{
		Start(stage: 11, level: 4);
		Run("key Escape");
		Assert.Contains("Movement - touch and drag the bottom left corner", Box);
		Assert.Contains("Hint:\nRobbie has been missing for two days now", Box);
		ThirdPersonCollisions girl = Get<ThirdPersonCollisions>("girl");
		// At the default 1280 px width, the padding is 1280 / 8 = 160.
		Assert.Equal(1280 / 8, girl.hintStyle.padding.left);
		// Assert.Same checks that the hint style uses the very font instance of the regulator's
		// large set.
		Assert.Same(Get<SizeRegulator>("Regulator").catLarge.helpFont, girl.hintStyle.font);
		Run("click Done");
		Assert.Null(Box);
		NoErrors();
	}
}
