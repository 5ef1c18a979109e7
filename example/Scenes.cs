/*
 * Fills Engine's scene and prefab tables with builder functions. LoadLevel clears the scene and
 * runs a scene builder, while Resources.Load wraps a prefab builder that Instantiate runs for each
 * copy. Builders create objects with Make and Child, attach the game's scripts and wire their
 * fields to each other. AddComponent calls Awake at once and Start waits for the next frame, so
 * fields set right after AddComponent are in place for Start but not for Awake.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's tables of scenes and prefabs: each builds its objects from the game's classes and sets
/// their public fields, as loading a scene file would. Art is not drawn: a sprite is only its component.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.scenes["GameInit"] = () => Make("GameInit").AddComponent<GameInit>();
		Engine.scenes["GameCover"] = GameCover;
		Engine.scenes["GameSetting"] = GameSetting;
		Engine.scenes["GameHowToPlay"] = GameHowToPlay;
		Engine.scenes["Garage"] = Garage;
		// All three worlds share one level-select builder and all three levels share one level
		// builder, and car1 to car3 all build the same bike.
		for(int i = 1; i <= 3; i++) {
			Engine.scenes["Scene" + i] = SceneLevels;
			Engine.scenes["GameLevel" + i] = GameLevel;
			Engine.prefabs["car" + i] = Bike;
		}
		Engine.prefabs["unlockEffect"] = () => Make("unlockEffect");
		Engine.prefabs["Prompt"] = Prompt;
		Engine.prefabs["MotionBonus"] = () => Make("MotionBonus").AddComponent<MotionBonusShow>().gameObject;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets from the parent, or world
	/// coordinates when parent is null.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static Transform Child (string name, Component parent, float x = 0, float y = 0) {
		return Make(name, parent.transform, x, y).transform;
	}

	static void UIManager () {
		Make("tk2dUIManager").AddComponent<tk2dUIManager>();
	}

	static void CupText () {
		GameObject o = Make("CupCtrl", null, 0, 4);
		o.AddComponent<CupCtrl>().easytext = o.AddComponent<EasyFontTextMesh>();
	}

	// A pressable button with its highlight, hidden until chosen.
	static GameObject Button (string name, float x, out UITweenCtrl highlight) {
		GameObject o = Make(name, null, x);
		o.AddComponent<tk2dButton>();
		Transform h = Child("UITweenCtrl", o.transform);
		// Scale zero hides the highlight until UITweenCtrl.Show grows it to 1.
		h.localScale = new Vector3(0, 0, 0);
		highlight = h.gameObject.AddComponent<UITweenCtrl>();
		return o;
	}

	static void GameCover () {
		GameCaverUICtrl cover = Make("tk2dCamera").AddComponent<GameCaverUICtrl>();
		cover.bg = Make("Bg").transform;
		cover.points = new[] { new Vector3(0, 0, 0), new Vector3(-10, 0, 0), new Vector3(-20, 0, 0) };
		cover.sceneButtionList = new SceneButton[3];
		for(int i = 0; i < 3; i++) {
			// Worlds sit at x -6, 0 and 6, below the screen at y -10. UIPositionTween's Awake
			// records that spot, so MoveTo slides a world up to y 0 and MoveBack returns it.
			GameObject world = Make("World" + (i + 1), null, i * 6 - 6, -10);
			world.AddComponent<UIPositionTween>().toPosition = new Vector3(i * 6 - 6, 0, 0);
			SceneButton button = cover.sceneButtionList[i] = world.AddComponent<SceneButton>();
			button.sceneLevel = i + 1;
			// Worlds need 0, 10 and 20 cups.
			button.needcup = i * 10;
			button.lockobj = Child("Lock", world.transform);
			button.unlockobj = Child("Unlock", world.transform);
		}
		CupText();
		UIManager();
	}

	static void GameSetting () {
		GameSettingCtrl s = Make("GameSettingCtrl").AddComponent<GameSettingCtrl>();
		s.musicon = Child("MusicOn", s, 0, 2);
		s.musicoff = Child("MusicOff", s, 0, 2);
		s.soundon = Child("SoundOn", s);
		s.soundoff = Child("SoundOff", s);
		s.type0 = Child("Type0", s, 0, -2);
		s.type1 = Child("Type1", s, 0, -2);
		UIManager();
	}

	static void GameHowToPlay () {
		HowToPlayCtrl h = Make("HowToPlayCtrl").AddComponent<HowToPlayCtrl>();
		h.page = Child("Page", h);
		h.rightbutton = Child("RightButton", h, 8);
		h.leftbutton = Child("LeftButton", h, -8);
		h.maxpage = 3;
		HowToPlayMotionTip tip = Make("HowToPlayMotionTip").AddComponent<HowToPlayMotionTip>();
		tip.motionList = Enumerable.Range(1, 3).Select(i => Child("Motion" + i, tip, i * 2 - 4, -3).gameObject.AddComponent<tk2dSprite>()).ToArray();
		tip.player = Rider(tip.transform);
		UIManager();
	}

	static void SceneLevels () {
		SceneLevelCtrl ctrl = Make("SceneLevelCtrl").AddComponent<SceneLevelCtrl>();
		ctrl.levellist = new GameObject[4];
		for(int i = 0; i < 4; i++) {
			UITweenCtrl highlight;
			// Level buttons sit at x -6, -2, 2 and 6.
			GameObject o = ctrl.levellist[i] = Button("Level" + (i + 1), i * 4 - 6, out highlight);
			LevelButton level = o.AddComponent<LevelButton>();
			// Levels count from 1, matching the Level keys in PlayerPrefs that LevelButton reads,
			// such as Level1_1.
			level.level = i + 1;
			level.uiTweenCtrl = highlight;
			level.lockobj = Child("Lock", o.transform);
			level.unlockobj = Child("Unlock", o.transform);
		}
		CupText();
		UIManager();
	}

	static void Garage () {
		GarageCtrl garage = Make("GarageCtrl").AddComponent<GarageCtrl>();
		garage.carButtonList = new GameObject[3];
		for(int i = 0; i < 3; i++) {
			UITweenCtrl highlight;
			GameObject o = garage.carButtonList[i] = Button("car" + (i + 1), i * 4 - 4, out highlight);
			CarSelectButton car = o.AddComponent<CarSelectButton>();
			// carName is car1 to car3, the same keys Register gives the bike prefabs.
			car.carName = o.name;
			car.needCup = i * 10;
			car.uiTweenCtrl = highlight;
			car.bodys = new[] { Child("Body", o.transform).gameObject.AddComponent<tk2dSprite>(), Child("Wheels", o.transform).gameObject.AddComponent<tk2dSprite>() };
		}
		UIManager();
	}

	static GameObject Prompt () {
		GameObject o = Make("Prompt", null, 0, 0, -5);
		o.AddComponent<PromptCtrl>().easytext = o.AddComponent<EasyFontTextMesh>();
		return o;
	}

	static PlayerCtrl Rider (Transform parent) {
		GameObject rider = Make("PlayerCtrl", parent, 0, 0.5f);
		PlayerCtrl player = rider.AddComponent<PlayerCtrl>();
		// Pose0 to Pose3 line up with poseState, where 0 is riding.
		player.poses = Enumerable.Range(0, 4).Select(i => Make("Pose" + i, rider.transform)).ToArray();
		return player;
	}

	static HitDetect Wheel (string name, GameObject bike, float x) {
		GameObject wheel = Make(name, bike.transform, x, -0.5f);
		wheel.AddComponent<Collider2D>();
		return wheel.AddComponent<HitDetect>();
	}

	// The bike, for the level and for the garage's prefabs.
	static GameObject Bike () {
		GameObject bike = Make("MotoCar", null, 0, 1);
		bike.layer = 8;
		LANVOZACar car = bike.AddComponent<LANVOZACar>();
		car.body = bike.AddComponent<Rigidbody2D>();
		bike.AddComponent<Collider2D>();
		// The wheels carry HitDetect and hang 0.5 below the bike, the front at x 1 and the back at
		// x -1.
		car.wheels = new[] { Wheel("FrontWheel", bike, 1), Wheel("BackWheel", bike, -1) };
		GameObject rider = Rider(bike.transform).gameObject;
		rider.AddComponent<BodyHitDetect>();
		rider.AddComponent<Collider2D>();
		return bike;
	}

	static void GameLevel () {
		GameObject bike = Bike();
		MotoCar moto = bike.AddComponent<MotoCar>();
		moto.lanvozaCar = bike.GetComponent<LANVOZACar>();
		// LoadLevel has just cleared the scene, so the rider made by Bike is the only active
		// object named PlayerCtrl.
		moto.player = GameObject.Find("PlayerCtrl").GetComponent<PlayerCtrl>();
		moto.player.GetComponent<BodyHitDetect>().motocar = moto;

		GameRunCtrl run = Make("GameRunCtrl").AddComponent<GameRunCtrl>();
		run.motoCar = moto;
		// Resources.Load returns a prefab kept out of the scene, and each Instantiate of it runs
		// the MotionBonus builder.
		run.motionBonus = (GameObject)Resources.Load("MotionBonus");

		GameRunUICtrl ui = run.ui = Make("GameRunUICtrl").AddComponent<GameRunUICtrl>();
		ui.motionButtons = Enumerable.Range(1, 3).Select(i => {
			// Trick buttons start at x -6, -4 and -2, y -3, and slide down to y -10 on MoveTo.
			UIPositionTween button = Child("Motion" + i, ui, i * 2 - 8, -3).gameObject.AddComponent<UIPositionTween>();
			button.toPosition = new Vector3(i * 2 - 8, -10, 0);
			return button;
		}).ToArray();
		ui.nosbar = Child("NosBar", ui, 6, 4).gameObject.AddComponent<tk2dClippedSprite>();
		ui.timeText = Child("TimeText", ui, 0, 4).gameObject.AddComponent<EasyFontTextMesh>();
		ui.bonusText = Child("BonusText", ui, -6, 4).gameObject.AddComponent<EasyFontTextMesh>();
		ui.uicamera = Child("UICamera", ui).gameObject;
		ui.MainUi = Child("MainUi", ui);
		ui.carCtrl1 = Child("CarCtrl1", ui, 0, -3);
		ui.carCtrl2 = Child("CarCtrl2", ui, 0, -3);

		CarCameraCtrl cam = moto.carCameraCtrl = Make("Camera", null, 0, 0, -10).AddComponent<CarCameraCtrl>();
		cam.followTarget = bike.transform;
		// The order is the channel number MotoCar passes to SetCameraChannel: 0 on the ground, 1
		// in the air and 2 under nitro. Index 3 is CameraFinish.
		cam.cameraPosition = new[] { Child("CameraGround", cam), Child("CameraAir", cam, 0, 1), Child("CameraBoost", cam, -2), Child("CameraFinish", cam, 0, 2) };
		cam.carCamera = Child("CarCamera", cam);
		cam.shakeCamera = Child("ShakeCamera", cam).gameObject;

		BgMoveCtrl bg = Make("Bg").AddComponent<BgMoveCtrl>();
		bg.cameraTarget = cam.transform;
		bg.cameraCtrl = cam;

		Make("Ground").AddComponent<Collider2D>();
		Make("DeadZone", null, 0, -20).AddComponent<DeadZone>().gameObject.AddComponent<Collider2D>();
		Make("FinishLine", null, 100).AddComponent<FinishLine>().gameObject.AddComponent<Collider2D>();
		UIManager();
	}
}
