/*
 * Keeps a background object near the camera target horizontally and gives the camera a lower
 * height limit each frame. The limit comes from the background's height, its depth offset from the
 * target and per, and is written into cameraCtrl.Yfix.
 */
using UnityEngine;

public class BgMoveCtrl : MonoBehaviour {

	public Transform cameraTarget;

	public CarCameraCtrl cameraCtrl;

	Transform trans;
	public float bottomLimit;
	
	public float value=20;
	public float moveValue=40;
	
	public float bgHeight = 1023f;
	
	public float per = 0.58f;
	
	// Use this for initialization
	void  Start () {
		trans = transform;
		
		// This overwrites the field's initial value, so the inspector value of bgHeight has no
		// effect once Start runs.
		bgHeight = 21.431849f;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		bottomLimit =  trans.position.y- (-per*(trans.position.z- cameraTarget.position.z) + bgHeight );
		
		cameraCtrl.Yfix = bottomLimit;

		// Steps by moveValue once the target is more than value units away: with the defaults 20
		// and 40, a target at x=25 and a background at x=0 moves the background to x=40.
		if(cameraTarget.position.x > trans.position.x+value)
		{
			trans.position = new Vector3(trans.position.x+moveValue,trans.position.y,trans.position.z);		
		}
		if(cameraTarget.position.x < trans.position.x-value)
		{
			trans.position = new Vector3(trans.position.x-moveValue,trans.position.y,trans.position.z);		
		}
	
	}
}
