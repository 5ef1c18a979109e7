/*
 * Sets up the cover screen. It starts the music if it isn't already playing, moves the background
 * along the points path forever in a yo-yo loop of 3 seconds per pass, and tweens each scene
 * button. It can also send the buttons back or switch to the settings or how-to-play scenes.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class GameCaverUICtrl : MonoBehaviour {

	public Transform bg;
	
	public Vector3[] points;
	
	public SceneButton[] sceneButtionList;

	// Use this for initialization
	void Start () {
		
		if(!AudioController.IsPlaying("music"))
		{
			Main.Sington().PlayMusic("music");
		}
		
		// Loops(-1) repeats without end.
		HOTween.To(bg,3,new TweenParms().Prop("position",new PlugVector3Path(points,Holoville.HOTween.PathType.Linear)).Ease(EaseType.Linear).Loops(-1,Holoville.HOTween.LoopType.YoyoInverse));

		for(int i=0;i<sceneButtionList.Length;i++)
		 {
		 	sceneButtionList[i].gameObject.GetComponent<UIPositionTween>().MoveTo();
		 	sceneButtionList[i].gameObject.GetComponent<UIPositionTween>().MoveBack();
		 	sceneButtionList[i].gameObject.GetComponent<UIPositionTween>().MoveTo();
		 	
		 }
		 
		 
		
	}
	
	public void HideButtons()
	{
		for(int i=0;i<sceneButtionList.Length;i++)
		 {
		 	sceneButtionList[i].gameObject.GetComponent<UIPositionTween>().MoveBack();
		 }
	}
	
	public void GoSetting()
	{
		ChangeScene.StartChange("GameSetting",2);
	}
	public void GoHowToPlay()
	{
		ChangeScene.StartChange("GameHowToPlay",2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
