/*
 * Runs a level. A static instance set in Start is the access point used by triggers. While the
 * state is Running, each frame copies UI input into the motorcycle, handles boost and trick
 * bonuses, advances the timer and checks for death. On death it turns the camera to the rider,
 * zeroes input, boost and shake, plays the hurt sounds and switches to Dead, after which Update
 * does nothing.
 */
using UnityEngine;

public class GameRunCtrl : MonoBehaviour {

	public enum GameState
	{
		Dead,
		Start,
		Running,
		Finish
	}
	
	public GameRunUICtrl ui;
	
	public MotoCar motoCar;
	
	public static GameRunCtrl sington;
	
	public GameState gameState = GameState.Running;
	
	public float gameTime;
	
	public int gameBonus;
	
	public int stars;
	
	public GameObject motionBonus;
	
	bool oldIsPosingSucceed;
	
	// Use this for initialization
	void Start () {	
	
	// Set in Start, so GetSingTon returns null to anything that calls it before this runs.
	sington = this;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(gameState == GameState.Running)
		{
			UiCtrlDeal();
			
			gameTime += Time.deltaTime;
		
			ui.SetTime(gameTime);	
			
			ui.SetBonus(gameBonus);
		
			// Touching the ground while still posing counts as a crash.
			if(motoCar.lanvozaCar.isHitGround && motoCar.player.isPosing)
			{
				motoCar.isDead = true;
			}
			
			if(motoCar.isDead)
			{
				motoCar.CameraToPlayer();
				
				gameState = GameState.Dead;
				
				motoCar.lanvozaCar.motoDir = 0;
				motoCar.lanvozaCar.angleDir = 0;
				
				motoCar.SetNos(false);
				
				ui.StopShakeCamera();
				
				
				 Main.Sington().PlaySound("hurt",1,1,0,0);
				 Main.Sington().PlaySound("bodyhit",1,1,0,0);
				 
				AudioController.Stop("yell");
			}
		}
	}
	
	void UiCtrlDeal()
	{
		motoCar.player.poseState = ui.nowMotion;
		
		// The bonus appears only on the frame when posing becomes successful, compared against
		// last frame's value saved below.
		if(!oldIsPosingSucceed && motoCar.player.isPosingSucces)
		{	
			 GameObject bonusShow = (GameObject)Instantiate(motionBonus);
			 bonusShow.GetComponent<MotionBonusShow>().Animation1();
		}	
		
		// A lean angle past 300 either way counts as a full flip. The angle is reset so the next
		// flip starts from zero, and the bonus shows only while airborne.
		if(motoCar.lanvozaCar.angle>300 || motoCar.lanvozaCar.angle<-300)
		{
			motoCar.lanvozaCar.angle = 0 ;
			if(!motoCar.lanvozaCar.isHitGround){
			 GameObject bonusShow = (GameObject)Instantiate(motionBonus);
			 bonusShow.GetComponent<MotionBonusShow>().Animation2();}
		}
		
		oldIsPosingSucceed = motoCar.player.isPosingSucces;
		
		// With an empty tank, boost is forced off whatever the button says.
		if(motoCar.nosValue<=0)
		{
			motoCar.nos = false;
		}
		else
		{
			motoCar.SetNos(ui.isNosOpen);
		}
		ui.SetNosValue(motoCar.nosValue);

		motoCar.lanvozaCar.angleDir = ui.angleDir;
		motoCar.lanvozaCar.motoDir = ui.motoDir;
	
	
	
		// In tilt mode the accelerometer overrides the lean buttons, with a dead zone of 0.05 on
		// either side.
		if(Main.Sington().ctrlType ==1)
		{
				if(Input.acceleration.x>0.05f){
					motoCar.lanvozaCar.angleDir = 1;
				}
				else if(Input.acceleration.x<-0.05f){
				
					motoCar.lanvozaCar.angleDir = -1;
				}
				else{
					motoCar.lanvozaCar.angleDir = 0;
				}
		}
		
		// Boost forces full forward drive, overriding the motoDir copied from the UI above.
		if(motoCar.nos)
		{
			motoCar.lanvozaCar.motoDir = 1;
			
			ui.ShakeCamera();
		}
		else
		{
			ui.StopShakeCamera();
		}
		
		if(motoCar.lanvozaCar.isHitGround)
		{
			GetSingTon().ui.HideMotionButton();
		}
		else
		{
			GetSingTon().ui.ShowMotionButton();
		}
	}

	public static GameRunCtrl GetSingTon()
	{
		return sington;
	}

}
