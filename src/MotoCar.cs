/*
 * Adds nitro and camera choice to the LANVOZACar drive. While nos is set, each Update drains
 * nosValue, doubles the drive speed read at Start and shakes the camera. Unless CameraToPlayer has
 * run, it also picks the ground, air or boost camera channel.
 */
using UnityEngine;

public class MotoCar : MonoBehaviour {

	public bool isDead;
	
	public bool nos;
	
	// 1 is a full tank, the scale of GameRunUICtrl's bar.
	public float nosValue = 1;
	
	public bool cameraPermission = true;
	
	public CarCameraCtrl carCameraCtrl;
	
	public LANVOZACar lanvozaCar;
	
	public PlayerCtrl player;
	
	float speed;
	
	void Start () {
		speed = lanvozaCar.speed;
	}
	
	void Update () {
		if(nos)
		{
			// A full tank drains in 5 s.
			nosValue -= 0.2f*Time.deltaTime;
			if(nosValue<0)
			{
				nosValue = 0;
			}
			carCameraCtrl.ShakeCamera();
		}
		else
		{
			carCameraCtrl.StopShakeCamera();
		}
		
		lanvozaCar.speed = nos ? speed*2 : speed;
		
		if(cameraPermission)
		{
			if(nos)
			{
				carCameraCtrl.SetCameraChannel(2);
			}
			else if(lanvozaCar.isHitGround)
			{
				carCameraCtrl.SetCameraChannel(0);
			}
			else
			{
				carCameraCtrl.SetCameraChannel(1);
			}
		}
	}
	
	public void SetNos(bool open)
	{
		nos = open;
	}
	
	public void CameraToPlayer()
	{
		carCameraCtrl.followTarget = player.transform;
		cameraPermission = false;
	}
}
