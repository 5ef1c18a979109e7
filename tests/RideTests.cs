/*
 * Rides the first level after reaching it through the menus, and checks driving, leaning, the
 * camera, boost, trick scores and how a run ends. Run, Moto and Cam look up the GameRunCtrl
 * singleton on every use, so they always refer to the level that is loaded at that moment. enter
 * and crash report contacts between named objects, tilt gives a tilt value, and wait advances
 * time.
 */
using UnityEngine;
using Xunit;

public class RideTests : Play {

	/// <summary>
	/// Looked up on every use instead of stored, because the ride level loads only after the test
	/// object is built.
	/// </summary>
	GameRunCtrl Run { get { return GameRunCtrl.GetSingTon(); } }

	MotoCar Moto { get { return Run.motoCar; } }

	CarCameraCtrl Cam { get { return Moto.carCameraCtrl; } }

	[Fact]
	public void RideDrivesLeansAndTimes () {
		ToRide();
		// With the default control type 0, CarCtrl1 is shown and CarCtrl2 hidden.
		Assert.Equal(1f, At("CarCtrl1").localScale.x);
		Assert.Equal(0f, At("CarCtrl2").localScale.x);
		// The back wheel must touch the ground before the throttle drives; after two seconds the
		// bike is between 9.5 and 10.5 and the timer reads 00:02.
		Do("enter BackWheel Ground", "tap GameRunUICtrl DownMotoRight", "wait 2");
		float x = At("MotoCar").position.x;
		Assert.InRange(x, 9.5f, 10.5f);
		Assert.Equal("00:02", Get<EasyFontTextMesh>("TimeText").Text);
		// The camera trails at most 0.2 behind the bike, and its y is held at the background's
		// bottomLimit.
		Assert.InRange(Cam.transform.position.x, x - 0.2f, x);
		Assert.Equal(Get<BgMoveCtrl>("Bg").bottomLimit, Cam.Yfix);
		Do("wait 2.5");
		Assert.Equal(40f, At("Bg").position.x);
		// With the throttle released, leaning both ways and then letting go of left leaves a right
		// lean, which turns the body to between -125 and -110 without moving the bike.
		Do("tap GameRunUICtrl UpMotoRight", "wait 0.1");
		x = At("MotoCar").position.x;
		Do("tap GameRunUICtrl DownAngleLeft", "tap GameRunUICtrl DownAngleRight", "tap GameRunUICtrl UpAngleLeft", "wait 0.5");
		Assert.Equal(x, At("MotoCar").position.x);
		Assert.InRange(Moto.lanvozaCar.body.rotation, -125f, -110f);
	}

	[Fact]
	public void TiltLeansWithControlTypeOne () {
		// Control type 1 swaps which set is shown; a tilt of 0.3 leans 1, -0.3 leans -1, and 0.02
		// is too small to lean.
		Main.Sington().ctrlType = 1;
		ToRide();
		Assert.Equal(0f, At("CarCtrl1").localScale.x);
		Assert.Equal(1f, At("CarCtrl2").localScale.x);
		foreach(var tilt in new[] { ("0.3", 1), ("-0.3", -1), ("0.02", 0) }) {
			Do("tilt " + tilt.Item1, "wait 0.1");
			Assert.Equal(tilt.Item2, Moto.lanvozaCar.angleDir);
		}
	}

	[Fact]
	public void BoostDrivesFasterShakesAndRunsOut () {
		ToRide();
		// Boost alone covers 9.5 to 10.5 in one second, leaves nosValue near 0.8 and clips the bar
		// to match, and shakes both cameras.
		Do("enter BackWheel Ground", "tap GameRunUICtrl OpenNos", "wait 1");
		Assert.InRange(At("MotoCar").position.x, 9.5f, 10.5f);
		Assert.InRange(Moto.nosValue, 0.79f, 0.81f);
		Assert.InRange(Get<tk2dClippedSprite>("NosBar").ClipRect.height, 0.79f, 0.85f);
		Assert.NotEqual(0f, At("UICamera").localPosition.x);
		Assert.NotEqual(0f, At("ShakeCamera").localPosition.x);
		Do("tap GameRunUICtrl CloseNos", "wait 0.1");
		Assert.Equal(new Vector3(0, 0, 0), At("UICamera").localPosition);
		Assert.Equal(new Vector3(0, 0, 0), At("ShakeCamera").localPosition);
		// Left on, boost runs out within 4.5 s: nos turns off, while the UI still shows the boost
		// switch as open.
		Do("tap GameRunUICtrl OpenNos", "wait 4.5");
		Assert.Equal(0f, Moto.nosValue);
		Assert.False(Moto.nos);
		Assert.True(Get<GameRunUICtrl>("GameRunUICtrl").isNosOpen);
	}

	[Fact]
	public void TricksInTheAirScoreOnce () {
		ToRide();
		// Once the bike leaves the ground, the trick buttons rise to y -3; Motion2 scores 100
		// between 0.3 and 0.7 s after the tap, shows pose 2, and scores only once.
		Do("wait 0.5");
		Assert.InRange(At("Motion1").localPosition.y, -3.05f, -2.95f);
		Do("tap GameRunUICtrl Motion2", "wait 0.3");
		Assert.Equal(0, Run.gameBonus);
		Do("wait 0.4");
		Assert.Equal(100, Run.gameBonus);
		Assert.Equal("100", Get<EasyFontTextMesh>("BonusText").Text);
		Assert.True(Moto.player.poses[2].activeSelf);
		Do("wait 1");
		Assert.Null(GameObject.Find("MotionBonus"));
		Assert.Equal(100, Run.gameBonus);
		// The next trick and a right lean bring the total to 300.
		Do("tap GameRunUICtrl MotionOver", "tap GameRunUICtrl DownAngleRight", "wait 1.4");
		Assert.Equal(300, Run.gameBonus);
		Assert.InRange(Moto.lanvozaCar.angle, -60f, 0f);
		// Landing after the trick has ended lowers the buttons to y -10, adds nothing, and keeps
		// the run going.
		Do("enter BackWheel Ground", "wait 1.4");
		Assert.InRange(At("Motion1").localPosition.y, -10.05f, -9.95f);
		Assert.Equal(300, Run.gameBonus);
		Assert.InRange(Moto.lanvozaCar.angle, -60f, 0f);
		Assert.Equal(GameRunCtrl.GameState.Running, Run.gameState);
	}

	[Fact]
	public void CrashKillsTheRiderAndStopsTheRun () {
		ToRide();
		// yell is started first so the test can check that the crash stops it.
		AudioController.Play("yell");
		// The crash comes while throttle, lean and boost are all held: afterwards the camera
		// follows the rider, the controls are zero, boost is off and the timer is frozen.
		Do("tap GameRunUICtrl DownMotoRight", "tap GameRunUICtrl DownAngleLeft", "tap GameRunUICtrl OpenNos", "wait 0.5", "crash PlayerCtrl Ground", "wait 0.1");
		Assert.Equal(GameRunCtrl.GameState.Dead, Run.gameState);
		Assert.Same(Moto.player.transform, Cam.followTarget);
		Assert.Equal((0, 0), (Moto.lanvozaCar.motoDir, Moto.lanvozaCar.angleDir));
		Assert.False(Moto.nos);
		Assert.Equal(new Vector3(0, 0, 0), At("UICamera").localPosition);
		Assert.Contains("hurt", AudioController.effects);
		Assert.Contains("bodyhit", AudioController.effects);
		Assert.DoesNotContain("yell", AudioController.effects);
		float time = Run.gameTime;
		Do("wait 0.5");
		Assert.Equal(time, Run.gameTime);
	}

	/// <summary>
	/// Commands are joined with '|' because each case passes one string. Only contacts with the
	/// bike end a run: the bike entering DeadZone, or landing during a trick, kills the rider; the
	/// ground touching DeadZone or FinishLine changes nothing.
	/// </summary>
	[Theory]
	[InlineData("enter DeadZone MotoCar", GameRunCtrl.GameState.Dead)]
	[InlineData("tap GameRunUICtrl Motion1|wait 0.1|enter BackWheel Ground", GameRunCtrl.GameState.Dead)]
	[InlineData("enter DeadZone Ground|enter FinishLine Ground", GameRunCtrl.GameState.Running)]
	public void ContactsEndTheRunOnlyFromTheBike (string commands, GameRunCtrl.GameState state) {
		ToRide();
		Do(commands.Split('|'));
		Do("wait 0.1");
		Assert.Equal(state, Run.gameState);
	}

	[Fact]
	public void FinishLineEndsTheRunOnce () {
		ToRide();
		// At the finish the camera follows FinishLine as camera 3 and keeps moving right, and
		// boost, throttle and the timer stop.
		Do("enter BackWheel Ground", "tap GameRunUICtrl DownMotoRight", "tap GameRunUICtrl OpenNos", "wait 0.5", "enter FinishLine MotoCar", "wait 0.1");
		Assert.Equal(GameRunCtrl.GameState.Finish, Run.gameState);
		Assert.Same(At("FinishLine"), Cam.followTarget);
		Assert.Equal(3, Cam.nowCamera);
		Assert.False(Moto.cameraPermission);
		Assert.Contains("yell", AudioController.effects);
		Assert.Equal(new Vector3(0, 0, 0), At("UICamera").localPosition);
		Assert.Equal(new Vector3(0, 0, 0), At("ShakeCamera").localPosition);
		Assert.False(Moto.nos);
		Assert.Equal(0, Moto.lanvozaCar.motoDir);
		float x = Cam.transform.position.x, time = Run.gameTime;
		Do("wait 1");
		Assert.True(Cam.transform.position.x > x);
		Assert.Equal(time, Run.gameTime);
		// A second FinishLine contact must not start yell again, so the finish takes effect once.
		AudioController.Stop("yell");
		Do("enter FinishLine MotoCar");
		Assert.DoesNotContain("yell", AudioController.effects);
	}

	[Fact]
	public void TimerShowsMinutesAndSeconds () {
		// Loads the level directly; 125.7 s shows as 02:05, with the fraction dropped.
		Application.LoadLevel("GameLevel1");
		Do("wait 0.1");
		Get<GameRunUICtrl>("GameRunUICtrl").SetTime(125.7f);
		Assert.Equal("02:05", Get<EasyFontTextMesh>("TimeText").Text);
	}
}
