using UnityEngine;

/// <summary>
/// The rider: poseState 0 is riding, 1..3 the poses; only the body for poseState is shown.
/// </summary>
public class PlayerCtrl : MonoBehaviour {

	public int poseState;
	
	public bool isPosingSucces;
	
	public GameObject[] poses;
	
	int lastPose;
	
	float poseTime;
	
	public bool isPosing {
		get { return poseState != 0; }
	}
	
	void Update () {
		// A pose succeeds once it has been held for 0.5 s.
		if(poseState != lastPose)
		{
			lastPose = poseState;
			poseTime = 0;
			isPosingSucces = false;
		}
		else if(isPosing)
		{
			poseTime += Time.deltaTime;
			isPosingSucces = poseTime >= 0.5f;
		}
		
		for(int i=0;i<poses.Length;i++)
		{
			poses[i].SetActive(i==poseState);
		}
	}
}
