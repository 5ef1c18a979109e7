/*
 * Moves a camera rig to follow followTarget in X and Y, either snapping or easing, and keeps its
 * height from going below Yfix, which BgMoveCtrl can overwrite every frame. A child camera eases
 * toward one of several preset local offsets picked by nowCamera. A separate object can be shaken
 * by a looping tween that is started and stopped by name.
 */
using UnityEngine;

public class CarCameraCtrl : MonoBehaviour {

	public Transform followTarget;

	public Transform[] cameraPosition;

	public Transform carCamera;
	public GameObject shakeCamera;
	
	Transform myTransform;
	
	bool isShake;
	
	public int nowCamera;

	public float Yfix  =1.5f;
	
	public bool isLerpTarget = false;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	public void ShakeCamera()
	{
		if(!isShake)
		{
			// This is a long looping shake, and the isShake flag keeps repeated calls from
			// stacking tweens under the same name.
			iTween.ShakePosition (shakeCamera,iTween.Hash("x",0.1f,"y", 0.1f,"islocal", true, "time", 10000, "looptype", iTween.LoopType.loop,"name", "ShakeCamera2"));
			isShake = true;
		}
	}
	
	public void StopShakeCamera()
	{
		if(isShake)
		{
			iTween.StopByName("ShakeCamera2");
			// The shake moves the object in local space, so X and Y are reset to zero here while Z
			// is kept.
			shakeCamera.transform.localPosition = new Vector3(0,0,shakeCamera.transform.localPosition.z);
			isShake = false;
		}
	}
	
	public void SetCameraChannel(int changecamera)
	{
		if(changecamera != nowCamera)
			nowCamera = changecamera;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isLerpTarget){
		myTransform.position = Vector3.Lerp(myTransform.position ,new Vector3(followTarget.position.x,followTarget.position.y,myTransform.position.z),2*Time.deltaTime);}
		else
		{
			myTransform.position = new Vector3(followTarget.position.x,followTarget.position.y,myTransform.position.z);
		}
		
		if(myTransform.position.y < Yfix){
			myTransform.position = new Vector3(myTransform.position.x,Yfix,myTransform.position.z);
		}
		
		// nowCamera must be a valid index into cameraPosition.
		carCamera.localPosition = Vector3.Lerp(carCamera.localPosition,cameraPosition[nowCamera].localPosition,1*Time.deltaTime);
	
	}
}
