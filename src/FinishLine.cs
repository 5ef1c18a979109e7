/*
 * When a layer 8 collider enters during a running game, switches the game to the finish state. The
 * camera then eases toward this line using preset 3, both shakes stop, boost turns off and the
 * bike's drive and lean are zeroed.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour {

	 void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.layer == 8 && GameRunCtrl.GetSingTon() .gameState == GameRunCtrl.GameState.Running)
		{
			GameRunCtrl.GetSingTon().motoCar.carCameraCtrl.followTarget = transform;
			GameRunCtrl.GetSingTon().motoCar.cameraPermission = false;
			GameRunCtrl.GetSingTon().motoCar.carCameraCtrl.nowCamera = 3;
			GameRunCtrl.GetSingTon().gameState = GameRunCtrl.GameState.Finish;
			
			Main.Sington().PlaySound("yell",1,1,0,0);
			
			GameRunCtrl.GetSingTon().ui.StopShakeCamera();
			GameRunCtrl.GetSingTon().motoCar.carCameraCtrl.StopShakeCamera();
			GameRunCtrl.GetSingTon().motoCar.carCameraCtrl.isLerpTarget = true;
			
			GameRunCtrl.GetSingTon().motoCar.nos = false;
			
			// These stay at zero because GameRunCtrl copies UI input into them only while the
			// state is Running.
			GameRunCtrl.GetSingTon().motoCar.lanvozaCar.motoDir = 0;
			GameRunCtrl.GetSingTon().motoCar.lanvozaCar.angleDir = 0;
				
		}
	}
}
