/*
 * Drives the menu scenes through the text commands that Play sends to Host, starting each test
 * from an empty save. wait advances time, tap and press trigger buttons, and the tests check the
 * loaded level name, PlayerPrefs, AudioController and object transforms. Do fails on any reply
 * that is not empty, so a command that should be refused is sent through Host.Do and its reply is
 * checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void StartFadesToCoverWithMusicThatMenusKeep () {
		// At 0.4 s GameInit is still loaded and by 0.6 s the cover is up, so the change of scene
		// falls between those two times.
		Do("wait 0.4");
		Assert.Equal("GameInit", Application.loadedLevelName);
		Do("wait 0.2");
		// show lists the scene and then the playing music, and only that opening text is compared.
		Assert.StartsWith("scene GameCover\nmusic music\n", Host.Do("show"));
		// A visit to settings and back must leave the cover's music track as it was.
		Do("wait 2.5", "tap tk2dCamera GoSetting", "wait 0.6", "tap GameSettingCtrl BackGameCover", "wait 0.6");
		Assert.Equal("GameCover", Application.loadedLevelName);
		Assert.Equal("music", AudioController.music);
	}

	[Fact]
	public void CoverLoopsBackgroundAndSlidesWorldsIn () {
		Do("wait 3");
		// Twelve samples taken half a second apart cover six seconds, and the background's x must
		// drop below -19 and also rise above -1 in that time.
		float[] xs = Enumerable.Range(0, 12).Select(i => { Do("wait 0.5"); return At("Bg").position.x; }).ToArray();
		Assert.True(xs.Min() < -19 && xs.Max() > -1);
		// After three seconds World2 has slid in to its resting local position at the origin.
		Assert.Equal(new Vector3(0, 0, 0), At("World2").localPosition);
		Do("tap tk2dCamera GoHowToPlay", "wait 0.6");
		Assert.Equal("GameHowToPlay", Application.loadedLevelName);
	}

	[Fact]
	public void FirstWorldUnlocksThenOpens () {
		Do("wait 0.6");
		SceneButton world = Get<SceneButton>("World1");
		Assert.True(world.lockobj.gameObject.activeSelf);
		// At 0.6 s the menu refuses touches, yet World1 unlocks by itself during the next two
		// seconds without any tap.
		Assert.Equal("UI touches are off\n", Host.Do("tap World1 OnLevel"));
		Do("wait 2");
		Assert.NotNull(GameObject.Find("unlockEffect"));
		Assert.False(world.lockobj.gameObject.activeSelf);
		Assert.Contains("unlock", AudioController.effects);
		Assert.Equal(1, PlayerPrefs.GetInt("SceneUnlock1", 0));
		// This time the tap is taken: it selects scene 1 and level 0 at once and moves World1
		// down, and Scene1 loads 0.6 s later.
		Do("tap World1 OnLevel", "wait 0.5");
		Assert.Equal(1, Main.Sington().scene);
		Assert.Equal(0, Main.Sington().level);
		Assert.True(At("World1").localPosition.y < -5);
		Do("wait 0.6");
		Assert.Equal("Scene1", Application.loadedLevelName);
	}

	[Fact]
	public void LockedWorldPromptsForCupsThenForPreviousWorld () {
		// With 3 cups World2 asks for 10 cups, and with 10 it asks for the previous world to be
		// finished; neither prompt leaves the cover.
		Main.Sington().cupCount = 3;
		Do("wait 3", "tap World2 OnLevel");
		// The expected text, with its leading spaces and line break, must match exactly.
		Assert.Equal("   Only when you have 10 cups,\nthis scene can be unlocked.", Get<EasyFontTextMesh>("Prompt").Text);
		Do("tap Prompt OnOk");
		Assert.Null(GameObject.Find("Prompt"));
		Main.Sington().cupCount = 10;
		Do("tap World2 OnLevel");
		Assert.StartsWith("   You have to pass all the levels", Get<EasyFontTextMesh>("Prompt").Text);
		Assert.Equal("GameCover", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectOpensOnlyUnlockedLevels () {
		ToLevels();
		LevelButton[] levels = Enumerable.Range(1, 4).Select(i => Get<LevelButton>("Level" + i)).ToArray();
		Assert.False(levels[0].lockobj.gameObject.activeSelf);
		Assert.All(levels.Skip(1), l => Assert.True(l.lockobj.gameObject.activeSelf));
		// Level2 is locked, so pressing it leaves the selection on Level1: level stays 1 and only
		// Level1's highlight has full scale.
		Do("press Level2", "wait 0.6");
		Assert.Equal(1, Main.Sington().level);
		Assert.Equal(1f, levels[0].uiTweenCtrl.transform.localScale.x);
		Assert.Equal(0f, levels[1].uiTweenCtrl.transform.localScale.x);
		Do("tap SceneLevelCtrl GoBack", "wait 0.6");
		Assert.Equal("GameCover", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectChoosesLastOpenThenThePressedOne () {
		// Saving Level1_2 opens a second level, and level select opens on the last open level (2);
		// pressing Level1 moves the selection and highlight back.
		PlayerPrefs.SetInt("Level1_2", 1);
		ToLevels();
		Assert.Equal(2, Main.Sington().level);
		Do("press Level1", "wait 0.6");
		Assert.Equal(1, Main.Sington().level);
		Assert.Equal(1f, At("Level1").GetComponent<LevelButton>().uiTweenCtrl.transform.localScale.x);
		Assert.Equal(0f, At("Level2").GetComponent<LevelButton>().uiTweenCtrl.transform.localScale.x);
		Do("tap SceneLevelCtrl OnGo", "wait 0.6");
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	[Fact]
	public void GarageKeepsCarsAboveTheCupsDark () {
		// With 3 cups car2 is drawn black and refuses to be chosen, and car1 stays spawned at its
		// exact start position.
		Main.Sington().cupCount = 3;
		ToGarage();
		Assert.Equal(new Vector3(1.6544f, 0.75517f, 0), Bike("car1").transform.position);
		Assert.Equal(new Color(0, 0, 0, 1), Get<CarSelectButton>("car2").bodys[0].color);
		Do("press car2");
		Assert.Equal("   Only when you have 10 cups,\n this motorcycle can be unlocked.", Get<EasyFontTextMesh>("Prompt").Text);
		Assert.Equal("car1", Main.Sington().nowCarName);
		Assert.True(Bike("car1"));
	}

	[Fact]
	public void GarageSwapsToAnUnlockedCar () {
		// With 10 cups the garage saves car2 as unlocked and draws it in full colour.
		Main.Sington().cupCount = 10;
		ToGarage();
		Assert.Equal(new Color(1, 1, 1, 1), Get<CarSelectButton>("car2").bodys[0].color);
		Assert.Equal(1, PlayerPrefs.GetInt("car2unlock", 0));
		Do("press car2", "wait 0.6");
		Assert.Equal("car2", Main.Sington().nowCarName);
		Assert.Equal(0f, Get<CarSelectButton>("car1").uiTweenCtrl.transform.localScale.x);
		Assert.Equal(1f, Get<CarSelectButton>("car2").uiTweenCtrl.transform.localScale.x);
		// The previous bike is removed and a new one is spawned under the chosen car's name.
		Assert.Null(Bike("car1"));
		Assert.NotNull(Bike("car2"));
		// Back from the garage leads to Scene1, and two steps forward from there reach GameLevel1.
		Do("tap GarageCtrl OnBack", "wait 0.6");
		Assert.Equal("Scene1", Application.loadedLevelName);
		Do("tap SceneLevelCtrl OnGo", "wait 0.6", "tap GarageCtrl OnGo", "wait 0.6");
		Assert.Equal("GameLevel1", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsSwitchAndHoldAtTheNextStart () {
		Do("wait 3", "tap tk2dCamera GoSetting", "wait 0.6");
		GameSettingCtrl s = Get<GameSettingCtrl>("GameSettingCtrl");
		// In each on/off pair, scale 1 marks the shown choice; the defaults are music on, sound on
		// and control type 0.
		Assert.Equal(new[] { 1f, 0, 1, 0, 1, 0 }, new[] { s.musicon, s.musicoff, s.soundon, s.soundoff, s.type0, s.type1 }.Select(t => t.localScale.x));
		Do("tap GameSettingCtrl OnMusic", "wait 0.6");
		Assert.Null(AudioController.music);
		Assert.Equal(1f, s.musicoff.localScale.x);
		Do("tap GameSettingCtrl OnMusic");
		Assert.Equal("music", AudioController.music);
		Do("tap GameSettingCtrl OnSound", "tap GameSettingCtrl OnType1", "tap GameSettingCtrl OnMusic", "wait 0.6");
		// With sound off, PlaySound records no effect.
		Main.Sington().PlaySound("hurt", 1, 1, 0, 0);
		Assert.DoesNotContain("hurt", AudioController.effects);
		Assert.Equal(1, Main.Sington().ctrlType);

		// The singleton is cleared and the host restarted while PlayerPrefs stays, so the switched
		// settings must come back from the save.
		Main.sington = null;
		AudioController.effects.Clear();
		Host.Start();
		Do("wait 3", "tap tk2dCamera GoSetting", "wait 0.6");
		s = Get<GameSettingCtrl>("GameSettingCtrl");
		Assert.Equal(new[] { 0f, 1, 0, 1, 0, 1 }, new[] { s.musicon, s.musicoff, s.soundon, s.soundoff, s.type0, s.type1 }.Select(t => t.localScale.x));
		Assert.Null(AudioController.music);
		Do("tap GameSettingCtrl OnSound", "tap GameSettingCtrl OnType0");
		Main.Sington().PlaySound("hurt", 1, 1, 0, 0);
		Assert.Contains("hurt", AudioController.effects);
		// The GetInt default of 1 lets the check pass only if ctrlType was actually saved as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("ctrlType", 1));
	}

	[Fact]
	public void HowToPlayShowsPosesAndTurnsPages () {
		Do("wait 3", "tap tk2dCamera GoHowToPlay", "wait 0.6");
		HowToPlayMotionTip tip = Get<HowToPlayMotionTip>("HowToPlayMotionTip");
		// Poses change at 1 s and then every 2 s; the current pose's icon has red 1, the others
		// 0.3, compared to three decimals.
		for(int pose = 1; pose <= 3; pose++) {
			Do(pose == 1 ? "wait 1" : "wait 2");
			Assert.Equal(pose, tip.player.poseState);
			Assert.True(tip.player.poses[pose].activeSelf);
			for(int i = 0; i < 3; i++)
				Assert.Equal(i == pose - 1 ? 1f : 0.3f, tip.motionList[i].color.r, 3);
		}

		HowToPlayCtrl h = Get<HowToPlayCtrl>("HowToPlayCtrl");
		Assert.Equal(0f, h.leftbutton.localScale.x);
		// Pages are 20 apart: two right taps reach -40 and hide the right arrow, a third tap does
		// nothing, and one left tap returns to -20 with both arrows shown.
		Do("tap HowToPlayCtrl OnRight", "tap HowToPlayCtrl OnRight", "wait 0.6");
		Assert.Equal(-40f, h.page.localPosition.x);
		Assert.Equal(0f, h.rightbutton.localScale.x);
		Do("tap HowToPlayCtrl OnRight", "wait 0.6");
		Assert.Equal(-40f, h.page.localPosition.x);
		Do("tap HowToPlayCtrl OnLeft", "wait 0.6");
		Assert.Equal(-20f, h.page.localPosition.x);
		Assert.Equal(1f, h.leftbutton.localScale.x);
		Assert.Equal(1f, h.rightbutton.localScale.x);

		// Settings opened from how-to-play goes back to how-to-play, even through BackGameCover.
		Do("tap HowToPlayCtrl GoSetting", "wait 0.6", "tap GameSettingCtrl BackGameCover", "wait 0.6");
		Assert.Equal("GameHowToPlay", Application.loadedLevelName);
	}

	[Fact]
	public void CupCounterShowsSavedCups () {
		// The counter shows the saved count over the total, here 12/84.
		PlayerPrefs.SetInt("cupCount", 12);
		Do("wait 1");
		Assert.Equal("12/84", Get<EasyFontTextMesh>("CupCtrl").Text);
	}
}
