/*
 * Shows the three trick poses on a loop. showtime cycles over about 6 seconds, and each 2-second
 * window sets the player's pose to 1, 2 or 3. The matching icon fades to white while the other two
 * dim to grey.
 */
using UnityEngine;
using Holoville.HOTween;

public class HowToPlayMotionTip : MonoBehaviour {

	public tk2dSprite[] motionList;
	
	public PlayerCtrl player;
	
	public float showtime;
	
	// Use this for initialization
	void Start () {
		
	
		// All three icons start dimmed, so the first window's tween brightens only the first one.
		motionList[0].color = new Color(0.3f,0.3f,0.3f,1);
		motionList[1].color = new Color(0.3f,0.3f,0.3f,1);
		motionList[2].color = new Color(0.3f,0.3f,0.3f,1);
	}
	
	// Update is called once per frame
	void Update () {
	
		showtime +=Time.deltaTime;
	
		// Each check owns its own 2-second window, so a pose and its tweens start once per window.
		if(showtime>0 && showtime<=2 && player.poseState !=1)
		{
			player.poseState =1;
			
			HOTween.To(motionList[0],0.5f,new TweenParms().Prop("color",new Color(1,1,1,1)));
			HOTween.To(motionList[1],0.5f,new TweenParms().Prop("color",new Color(0.3f,0.3f,0.3f,1)));
			HOTween.To(motionList[2],0.5f,new TweenParms().Prop("color",new Color(0.3f,0.3f,0.3f,1)));
		}
		
		if(showtime>2 && showtime<=4 && player.poseState !=2)
		{
			player.poseState =2;
			
			HOTween.To(motionList[1],0.5f,new TweenParms().Prop("color",new Color(1,1,1,1)));
			HOTween.To(motionList[0],0.5f,new TweenParms().Prop("color",new Color(0.3f,0.3f,0.3f,1)));
			HOTween.To(motionList[2],0.5f,new TweenParms().Prop("color",new Color(0.3f,0.3f,0.3f,1)));
		}

		// This check has no upper bound, so pose 3 holds from 4 s until the reset after 6 s.
		if(showtime>4 && player.poseState !=3)
		{
			player.poseState =3;
			
			HOTween.To(motionList[2],0.5f,new TweenParms().Prop("color",new Color(1,1,1,1)));
			HOTween.To(motionList[1],0.5f,new TweenParms().Prop("color",new Color(0.3f,0.3f,0.3f,1)));
			HOTween.To(motionList[0],0.5f,new TweenParms().Prop("color",new Color(0.3f,0.3f,0.3f,1)));
		}
		
		// showtime is added to before the checks, so after this reset the next frame falls in the
		// first window and starts pose 1 again.
		if(showtime>6)
		{
			showtime = 0;
		}
	}
}
