/*
 * Runs the settings screen for music, sound and control type. Each setting is drawn as an on/off
 * pair of objects, where the active one has scale 1 and the other has scale 0. Start sets the
 * scales from the values stored on Main. Each handler flips its value, saves it through
 * Main.SaveSetting, kills any running tweens on both objects and pops the new one in with an
 * elastic scale tween. Switching music also stops or starts the music track.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameSettingCtrl : MonoBehaviour {

	public	Transform musicon;
	public	Transform musicoff;
	public	Transform soundon;
	public	Transform soundoff;
	public	Transform type0;
	public	Transform type1;
	// Use this for initialization
	void Start () {
		
		if(!AudioController.IsPlaying("music"))
		{
			Main.Sington().PlayMusic("music");
		}
		
		if(Main.Sington().isMuiscOn)
		{
			musicon.localScale = new Vector3(1,1,1);
			musicoff.localScale = new Vector3(0,0,0);
		}
		else
		{		
			musicoff.localScale = new Vector3(1,1,1);
			musicon.localScale = new Vector3(0,0,0);
		}
		
		if(Main.Sington().isSoundOn)
		{
			soundon.localScale = new Vector3(1,1,1);
			soundoff.localScale = new Vector3(0,0,0);
		}
		else
		{		
			soundoff.localScale = new Vector3(1,1,1);
			soundon.localScale = new Vector3(0,0,0);
		}
		
		// A ctrlType other than 0 or 1 leaves both icons at their scene scale.
		if(Main.Sington().ctrlType==0)
		{
			type0.localScale = new Vector3(1,1,1);
			type1.localScale = new Vector3(0,0,0);
		}
		if(Main.Sington().ctrlType==1)
		{
			type0.localScale = new Vector3(0,0,0);
			type1.localScale = new Vector3(1,1,1);
		}
	}
	public void BackGameCover()
	{
		// Returns to whichever scene is recorded in ChangeScene.lastSceneName.
		ChangeScene.StartChange(ChangeScene.lastSceneName,2);
	}
	
	public void OnType0()
	{	
		Main.Sington().ctrlType = 0;
		Main.Sington().SaveSetting();
		
		// Killing first stops a half-finished tween from an earlier quick tap from fighting the
		// new one.
		HOTween.Kill(type0);
		HOTween.Kill(type1);
		
		HOTween.To(type0,0.5f,new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutElastic));
		HOTween.To(type1,0.2f,new TweenParms().Prop("localScale",new Vector3(0,0,0)));
	
	}
	public void OnType1()
	{
		Main.Sington().ctrlType = 1;
		Main.Sington().SaveSetting();
		
		HOTween.Kill(type0);
		HOTween.Kill(type1);
		
		HOTween.To(type1,0.5f,new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutElastic));
		HOTween.To(type0,0.2f,new TweenParms().Prop("localScale",new Vector3(0,0,0)));
	}
	
	
	public void OnSound()
	{
		if(Main.Sington().isSoundOn)
		{
			Main.Sington().isSoundOn = false;
		
			HOTween.Kill(soundon);
			HOTween.Kill(soundoff);
		
			HOTween.To(soundoff,0.5f,new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutElastic));
		
			// The icon being hidden is set to zero at once rather than tweened.
			soundon.localScale = new Vector3(0,0,0);
			
			Main.Sington().SaveSetting();
		}
		else
		{
			Main.Sington().isSoundOn = true;
		
			HOTween.Kill(soundon);
			HOTween.Kill(soundoff);
		
			HOTween.To(soundon,0.5f,new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutElastic));
		
			soundoff.localScale = new Vector3(0,0,0);
			
			Main.Sington().SaveSetting();
		}
	}
	public void OnMusic()
	{
		if(Main.Sington().isMuiscOn)
		{
			Main.Sington().isMuiscOn = false;
		
			HOTween.Kill(musicoff);
			HOTween.Kill(musicon);
		
			HOTween.To(musicoff,0.5f,new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutElastic));
			HOTween.To(musicon,0f,new TweenParms().Prop("localScale",new Vector3(0,0,0)));
			AudioController.StopMusic();
			Main.Sington().SaveSetting();
		}
		else
		{
			Main.Sington().isMuiscOn = true;
		
			HOTween.Kill(musicoff);
			HOTween.Kill(musicon);
		
			HOTween.To(musicon,0.5f,new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutElastic));
			HOTween.To(musicoff,0f,new TweenParms().Prop("localScale",new Vector3(0,0,0)));
			AudioController.PlayMusic("music");
			Main.Sington().SaveSetting();
		}
	}
	
}
