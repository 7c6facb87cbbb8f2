// The levels in build order, as the Unity scenes hold them: the named objects that the scripts look
// up, with their components, tags, colliders, positions and inspector values. Every asset field is
// a blank placeholder named after the field.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	/// <summary>
	/// Each level builder calls Common first and Closing last. Closing looks up "Caption" with
	/// GameObject.Find, so it needs the Caption that Common makes.
	/// </summary>
	public static class Scenes
	{
		/// <summary>
		/// A level name not listed here builds nothing.
		/// </summary>
		public static void Build(string level)
		{
			switch (level)
			{
				case "menu": Menu(); break;
				case "scene 2": Room(); break;
				case "house (intro)": Intro(); break;
				case "house (child)": House(false); break;
				case "house (girl)": House(true); break;
			}
		}

		static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
		{
			GameObject g = new GameObject(name) { tag = tag };
			g.transform.position = new Vector3(x, y, z);
			return g;
		}

		// A thing the player can tap: a collider in front of the camera.
		static GameObject Thing(string name, float x, float y, float z, string tag, GameObject parent = null)
		{
			GameObject g = Make(name, x, y, z, tag);
			g.AddComponent<Collider>().radius = 0.35f;
			if (parent != null) g.transform.parent = parent.transform;
			return g;
		}

		/// <summary>
		/// Adds the component, then fills its empty asset fields through Assets.
		/// </summary>
		static T With<T>(GameObject g) where T : Component, new() => Assets(g.AddComponent<T>());

		// Fills every empty asset field with a placeholder named after the field.
		static T Assets<T>(T holder)
		{
			foreach (var field in holder.GetType().GetFields())
			{
				if (field.GetValue(holder) != null) continue;
				if (field.FieldType == typeof(GUIStyle)) field.SetValue(holder, new GUIStyle());
				else if (field.FieldType == typeof(Texture) || field.FieldType == typeof(Texture2D) || field.FieldType == typeof(Font)
					|| field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Material) || field.FieldType == typeof(GUISkin))
				{
					Object asset = (Object)Activator.CreateInstance(field.FieldType);
					asset.name = field.Name;
					field.SetValue(holder, asset);
				}
			}
			return holder;
		}

		/// <summary>
		/// The energy also sets the height: y = 1 + energy / 10, so Flame(15) sits at (2, 2.5, 1).
		/// </summary>
		static Particle Flame(float energy) => new Particle { energy = energy, position = new Vector3(2, 1 + energy / 10, 1), color = Color.white };

		static GUIText Text(string name) => With<GUIText>(Make(name));

		/// <summary>
		/// The pad also gets an Animation component, as the touch controls in the scenes carry one.
		/// </summary>
		static GUITexture Pad(string name, float x, float y, Rect inset)
		{
			GameObject g = Make(name, x, y);
			GUITexture texture = With<GUITexture>(g);
			texture.pixelInset = inset;
			g.AddComponent<Animation>();
			return texture;
		}

		/// <summary>
		/// One joypad value is used for both width and height: "large" gives 160 by 160 pads and
		/// 80-sized icons.
		/// </summary>
		static ResInfoSet Set(string type, float joypad, float icon) =>
			Assets(new ResInfoSet { type = type, joypadWidth = joypad, joypadHeigth = joypad, iconSize = icon });

		// What every level holds: Main Camera, Fader, Caption; Transitioner and Regulator come last.
		static (Camera camera, GameObject fader, GUIText caption) Common(float x, float y, float z)
		{
			// The main camera carries the MainCamera tag and an AudioSource.
			GameObject main = Make("Main Camera", x, y, z, "MainCamera");
			Camera camera = main.AddComponent<Camera>();
			main.AddComponent<AudioSource>();
			GameObject fader = Make("Fader");
			With<HouseFade>(fader);
			return (camera, fader, Text("Caption"));
		}

		// Outside the room the opening's controls are a hidden texture of the Fader's own.
		static void Opening(GameObject fader)
		{
			OpeningSequence opening = With<OpeningSequence>(fader);
			GUITexture hidden = fader.AddComponent<GUITexture>();
			hidden.enabled = false;
			opening.moveJoypayd = opening.lookJoypayd = opening.crouchBtn = opening.inventoryBtn = hidden;
		}

		static SizeSetup Closing(bool levelsEnabled = true)
		{
			With<Levels>(Make("Transitioner")).enabled = levelsEnabled;
			GameObject regulator = Make("Regulator");
			SizeRegulator sizes = regulator.AddComponent<SizeRegulator>();
			sizes.catExtraLarge = Set("extra large", 200, 100);
			sizes.catLarge = Set("large", 160, 80);
			sizes.catMedium = Set("medium", 120, 60);
			sizes.catSmall = Set("small", 80, 40);
			SizeSetup setup = regulator.AddComponent<SizeSetup>();
			setup.Regulator = regulator;
			setup.captionsText = GameObject.Find("Caption").GetComponent<GUIText>();
			return setup;
		}

		static void Menu()
		{
			var common = Common(0, 1, -10);
			// The main camera is disabled so that Rendering falls to MenuCamera, the enabled
			// camera made after it.
			common.camera.enabled = false;
			Opening(common.fader);
			GUIText title = Text("Title");
			GUIText signature = Text("Signature");
			GameObject camera = Make("MenuCamera", 0, 1, -10);
			camera.AddComponent<Camera>();
			camera.AddComponent<Animation>();
			camera.AddComponent<AudioSource>();
			With<MenuSequence>(camera).signature = signature;
			Menu menu = With<Menu>(Make("Menu"));
			menu.buttonWidthScale = 4;
			menu.buttonHeightScale = 2;
			menu.buttonsOffsetX = 0.5f;
			menu.buttonsOffsetY = 0.5f;
			menu.col = Color.white;
			rotater prop = With<rotater>(Make("MenuProp", 0, 1, -5));
			prop.xSpeed = 30;
			prop.ySpeed = 20;
			prop.zSpeed = 10;
			SizeSetup setup = Closing(false);
			setup.mainMenu = menu.menuSkin;
			setup.titleGui = title;
			setup.signatureText = signature;
		}

		static void Room()
		{
			// The camera stands at 1.6, the same value given later as standYpos.
			var common = Common(0, 1.6f, 0);
			GameObject fader = common.fader;
			GameObject controller = Make("First Person Controller", 0, 1, 0);
			PlayerCollisions collisions = With<PlayerCollisions>(controller);
			controller.AddComponent<AudioSource>();
			GameObject player = Make("Player", 0, 1, 0);
			player.AddComponent<FirstPersonControl>();
			Make("First Person Controls", 0, 1, 0);
			Make("PlayerSpawn", 0, 1, 0);
			Make("CentrePos", 0, 1, 0.5f);
			GameObject start = Make("StartPos", 0, 1, -0.5f);
			// The inventory camera, Inventory, slots, bag and girl sit around x = 100, far to the
			// side of the room's things.
			GameObject inventoryCamera = Make("InventoryCamera", 100, 1, 0);
			Camera bagView = inventoryCamera.AddComponent<Camera>();
			bagView.enabled = false;
			inventoryCamera.AddComponent<Animation>();
			GameObject cutscene = Make("CutsceneCamera", 0, 3, -3);
			Camera cutsceneCam = cutscene.AddComponent<Camera>();
			cutsceneCam.enabled = false;
			cutscene.AddComponent<Animation>();

			GUITexture left = Pad("LeftTouchPad", 0, 0, new Rect(0, 0, 160, 160));
			GUITexture right = Pad("RightTouchPad", 1, 0, new Rect(-160, 0, 160, 160));
			GUITexture crouch = Pad("CrouchBtn", 0, 0, new Rect(10, 173, 80, 80));
			GUITexture bagIcon = Pad("InventoryBtn", 1, 1, new Rect(-100, -100, 80, 80));
			GameObject itemIcon = Make("itemIcon", 1, 0);
			GUITexture itemTexture = With<GUITexture>(itemIcon);
			itemTexture.enabled = false;
			With<inUseIcon>(itemIcon);
			GUIText docText = Text("docText");
			GUIText sequenceText = Text("SequenceText");
			GUIText instructions = Text("Instructions");

			With<Inventory>(Make("Inventory", 100, 1, 2));
			for (int i = 1; i <= 6; i++)
				With<Slot>(Make("Slot" + i, 97 + 1.2f * (i - 1), 1, 2)).transform.parent = GameObject.Find("Inventory").transform;
			GameObject bag = Make("bag", 100, -1, 2);
			bag.AddComponent<Animation>();
			GameObject girl = Make("girl", 100, -1, 3);
			girl.AddComponent<Animation>();
			With<FollowTransform>(Make("Magnet")).targetTransform = controller.transform;

			collisions.mainCam = common.camera;
			collisions.cutsceneCam = bagView;
			collisions.gameMode = "Main";
			collisions.leftJoystick = left;
			collisions.rightJoystick = right;
			collisions.crouchBtn = crouch;
			collisions.inventoryIcon = bagIcon;
			collisions.standYpos = 1.6f;
			collisions.crouchYpos = 1f;
			collisions.crouchSpeed = 0.1f;
			collisions.crouchPressedAlpha = 0.8f;
			collisions.crouchReleasedAlpha = 0.4f;
			collisions.singleTapWaitTime = 0.2f;

			OpeningSequence opening = With<OpeningSequence>(fader);
			opening.bag = bag;
			opening.girl = girl;
			opening.mainCam = common.camera;
			opening.cutsceneCam = cutsceneCam;
			opening.startingPos = start.transform;
			opening.playerObject = player;
			opening.moveJoypayd = left;
			opening.lookJoypayd = right;
			opening.crouchBtn = crouch;
			opening.inventoryBtn = bagIcon;
			With<FadeTexture>(fader);
			Training training = With<Training>(fader);
			training.mainCam = common.camera;
			training.moveJoypad = left;
			training.lookJoypad = right;
			training.crouchBtn = crouch;
			training.inventoryBtn = bagIcon;
			training.startingAlphaLevel = 0.2f;
			training.desiredAlphaLevel = 0.4f;
			training.instructionsGUI = instructions;
			// Final is the last value of Phase, so Training starts at its last step.
			training.trainingPhase = Phase.Final;

			// The room's things, in rows in front of the main camera.
			Thing("diary", -2.4f, 3, 4, "Document");
			Thing("Photo (Girl)", -1.6f, 3, 4, "Document");
			// paperOne starts inactive at the photo's spot; Puzzles gets a reference to it below.
			GameObject paperOne = Thing("paperOne", -1.6f, 3, 4, "Paper");
			paperOne.active = false;
			Thing("RoomDoor", -0.8f, 3, 4, "Movable");
			Make("door4", -0.8f, 3, 5).AddComponent<Animation>();
			Thing("Desk", 0, 3, 4, "Puzzle");
			Make("paperOnePosition", 0.8f, 3, 4);
			Make("paperTwoPosition", 1.6f, 3, 4);
			Make("paperThreePosition", 2.4f, 3, 4);
			GameObject chest = Make("chest", -2f, 1.8f, 5);
			chest.AddComponent<Animation>();
			Thing("chestCase", -2.4f, 1.8f, 4, "Movable", chest);
			Thing("chestPanel", -1.6f, 1.8f, 4, "Movable", chest);
			Thing("paperTwo", -0.8f, 1.8f, 4, "Paper");
			// The small key starts inactive and is handed to Puzzles below.
			GameObject smallKey = Thing("smallKey", 0, 1.8f, 4, "Collectible");
			smallKey.active = false;
			Thing("ruler", 0.8f, 1.8f, 4, "Static");
			Thing("glue", 1.6f, 1.8f, 4, "Static");
			Make("JewelPosition", 2.4f, 1.8f, 4);
			GameObject jewelBox = Make("jewel box", -2f, 0.6f, 5);
			jewelBox.AddComponent<Animation>();
			Make("JewelCasePosition", -2f, 0.6f, 5);
			Thing("caseBase", -2.4f, 0.6f, 4, "Movable", jewelBox);
			Thing("caseCover", -1.6f, 0.6f, 4, "Movable", jewelBox);
			Thing("jewel", -0.8f, 0.6f, 4, "Collectible");
			GameObject drawers = Make("drawerUnit4", 0, 0.6f, 4.5f);
			// Facing −z, a Drawer with its 0.5 distance slides from z = 4.5 to 4.0, toward the
			// camera at z = 0.
			drawers.transform.forward = -Vector3.forward;
			With<Drawer>(drawers);
			Thing("largeDrawer4", 0, 0.6f, 4, "Puzzle", drawers);
			GameObject drawer = Make("drawerUnit1", 0.8f, 0.6f, 4.5f);
			drawer.transform.forward = -Vector3.forward;
			With<Drawer>(drawer);
			Thing("largeDrawer1", 0.8f, 0.6f, 4, "Drawer", drawer);
			GameObject paperModel = Thing("paper", 0, 0, 0, "Document");
			// Taken out of the scene, so it is reachable only through puzzles.papModel.
			PlayerLoop.scene.Remove(paperModel);

			// Captions and Puzzles share the Caption object, where Captions.setDocument fetches
			// Puzzles with GetComponent.
			GameObject caption = GameObject.Find("Caption");
			With<Captions>(caption);
			Puzzles puzzles = With<Puzzles>(caption);
			puzzles.smallKey = smallKey;
			puzzles.paperOne = paperOne;
			puzzles.papModel = paperModel;

			SizeSetup setup = Closing();
			setup.sequenceText = sequenceText;
			setup.instructionText = instructions;
			setup.documentText = docText;
			setup.helpTextCarrier = controller;
			setup.leftJoypad = left;
			setup.rightJoypad = right;
			setup.crouchBtn = crouch;
			setup.useIcon = itemTexture;
		}

		static void Intro()
		{
			// The intro has no controller or touch pads, only the two cameras and the flashback's
			// figures.
			var common = Common(0, 1.6f, -6);
			Opening(common.fader);
			GameObject cutscene = Make("CutsceneCam", 0, 3, -8);
			Camera cutsceneCam = cutscene.AddComponent<Camera>();
			cutsceneCam.enabled = false;
			cutscene.AddComponent<Animation>();
			cutscene.AddComponent<AudioSource>();
			GameObject girl = Make("girl", -1, 0, 0);
			girl.AddComponent<Animation>();
			GameObject child = Make("child", 1, 0, 0);
			child.AddComponent<Animation>();
			FlashBackSequence flashBack = With<FlashBackSequence>(Make("FlashBack"));
			flashBack.girl = girl;
			flashBack.child = child;
			flashBack.mainCam = common.camera;
			flashBack.cutsceneCam = cutsceneCam;
			Closing();
		}

		static void House(bool girlLevel)
		{
			var common = Common(0, 2.2f, -6);
			// Only the house levels set activateReappear on the fader.
			common.fader.GetComponent<HouseFade>().activateReappear = true;
			Opening(common.fader);
			GameObject cutscene = Make("CutsceneCamera", 0, 6, -8);
			Camera cutsceneCam = cutscene.AddComponent<Camera>();
			cutsceneCam.enabled = false;
			cutscene.AddComponent<Animation>();

			// The player is named "girl" or "Child" by level, while the separate "Girl" object
			// below is handed to HouseTidy.
			GameObject player = Make(girlLevel ? "girl" : "Child", 0, 0, -2);
			ThirdPersonCollisions collisions = With<ThirdPersonCollisions>(player);
			collisions.singleTapWaitTime = 0.2f;
			player.AddComponent<CameraRelativeControl>();
			player.AddComponent<Animation>();
			GameObject girl = Make("Girl", 1, 0, -2);
			girl.AddComponent<Animation>();
			GameObject useIcon = Make("InUseIcon", 1, 0);
			GUITexture useTexture = With<GUITexture>(useIcon);
			useTexture.pixelInset = new Rect(-150, 173, 120, 80);
			With<HouseInUseIcon>(useIcon);
			GUIText docText = Text("docText");
			// All six markers start at (0, 0, 2); three are then moved up, down and to the
			// basement stairs.
			foreach (string marker in new[] { "PositionBasement", "PositionUpstairs", "PositionEntrance", "PositionBasementStairs", "PositionFinal", "manPos" })
				Make(marker, 0, 0, 2);
			GameObject.Find("PositionUpstairs").transform.position = new Vector3(0, 4, 2);
			GameObject.Find("PositionBasement").transform.position = new Vector3(0, -4, 2);
			GameObject.Find("PositionBasementStairs").transform.position = new Vector3(1, -3, 2);

			// The places, doors, keys and things, in rows in front of the main camera.
			// Each level holds only the places its own character moves through.
			if (!girlLevel)
				Thing("DoorHole", -2.4f, 3.4f, 0, "Movable");
			else
			{
				Thing("BasementStairs", -1.6f, 3.4f, 0, "Movable");
				Thing("GroundStairsBase", -0.8f, 3.4f, 0, "Movable");
				Thing("StairsTop", 0, 3.4f, 0, "Movable");
				Thing("FloorHole", 0.8f, 3.4f, 0, "Movable");
			}
			Thing("BathroomDoor", -2.4f, 2.2f, 0, "Puzzle");
			Make("Door Bathroom", -2.4f, 2.2f, 0.5f).AddComponent<Animation>();
			Thing("BedroomDoor", -1.6f, 2.2f, 0, "Puzzle");
			Make("Door Bedroom", -1.6f, 2.2f, 0.5f).AddComponent<Animation>();
			Thing("keyOne", -0.8f, 2.2f, 0, "Collectible");
			Thing("keyTwo", 0, 2.2f, 0, "Collectible");
			GameObject basement = Make("FurnitureBasement");
			GameObject ground = Make("FurnitureGround");
			GameObject upstairs = Make("FurnitureUpstairs");
			Thing("Altar", 0.8f, 2.2f, 0, "Static", basement);
			Thing("table", -2.4f, 1, 0, "Static", ground);
			Thing("Sink", -1.6f, 1, 0, "Static", ground);
			Thing("Clock", -0.8f, 1, 0, "Static", upstairs);
			GameObject spark = Make("spark");
			PlayerLoop.scene.Remove(spark);
			GameObject flames = Make("flames", 2, 1, 1);
			// Four particles with energies 4, 12, 8 and 15. The emitter's object starts inactive
			// and is handed to HousePuzzles.
			flames.AddComponent<ParticleEmitter>().particles = new[] { Flame(4), Flame(12), Flame(8), Flame(15) };
			// spark has been taken out of the scene, so it is reachable only as this explosion
			// object.
			flames.AddComponent<findcollideparticles>().explosionObject = spark.transform;
			flames.active = false;
			GameObject light = Make("HouseLight", 0, 5, 0);
			Flickering flickering = With<Flickering>(light);
			flickering.lightOne = light.AddComponent<Light>();
			flickering.intensityIncrease = 0.05f;
			GameObject man = Make("man");
			// man leaves the scene and is reached only through puzzles.manModel.
			PlayerLoop.scene.Remove(man);

			With<HouseCaptions>(GameObject.Find("Caption"));
			GameObject house = Make("House");
			HousePuzzles puzzles = With<HousePuzzles>(house);
			puzzles.mainCam = common.camera;
			puzzles.cutsceneCam = cutsceneCam;
			puzzles.manModel = man;
			puzzles.flames = flames;
			HouseTidy tidy = With<HouseTidy>(house);
			tidy.funitureBasement = basement;
			tidy.funitureGround = ground;
			tidy.funitureUpstairs = upstairs;
			tidy.girl = girl;
			tidy.child = player;
			tidy.mainCamera = common.camera;
			tidy.cutsceneCamera = cutsceneCam;

			SizeSetup setup = Closing();
			setup.documentText = docText;
			setup.helpTextCarrier = player;
			setup.useIcon = useTexture;
		}
	}
}
