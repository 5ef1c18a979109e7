/*
 * Holds the in-level touch controls as plain state that GameRunCtrl reads each frame: drive and
 * lean directions of -1, 0 or 1, the chosen trick pose, and the boost switch. It also shows the
 * timer, the bonus and the boost bar, shakes the UI camera, and slides the trick buttons in and
 * out. Start shows one of two control layouts depending on ctrlType.
 */
using UnityEngine;

public class GameRunUICtrl : MonoBehaviour {

	public int motoDir;
	
	public int angleDir;
	
	public int nowMotion;
	
	public bool isNosOpen;
	
	public UIPositionTween[] motionButtons;
	
	public tk2dClippedSprite nosbar;
	
	public EasyFontTextMesh timeText;
	public EasyFontTextMesh bonusText;
	
	public GameObject uicamera;
	public Transform MainUi;
	
	public Transform carCtrl1;
	public Transform carCtrl2;
	
	bool isShake;
	
	// Use this for initialization
	void Start () {
	
		for(int i=0;i<motionButtons.Length;i++){
		
			// Each button starts at the same position HideMotionButton moves it to.
			motionButtons[i].SetToMoveTo();
		
		}
		
		if(Main.Sington().ctrlType ==0)
		{
			carCtrl1.localScale = new Vector3(1,1,1);
			carCtrl2.localScale = new Vector3(0,0,0);
		}
		if(Main.Sington().ctrlType ==1)
		{
			carCtrl1.localScale = new Vector3(0,0,0);
			carCtrl2.localScale = new Vector3(1,1,1);
		}
	}
	
	public void HideUI()
	{
		MainUi.localScale = new Vector3(0,0,0);
	}
	
	public void ShowUI()
	{
		MainUi.localScale = new Vector3(1,1,1);
	}
	
	public void SetTime(float stime)
	{
		// smin holds whole minutes counted in seconds. For example, 125.7 s gives 120, so ssec is
		// 5 and the text reads 02:05.
		int smin = (int)(stime/60.0f)*60;
		int ssec = (int)(stime-smin);
		
		timeText.Text = (smin/60).ToString("00")+":"+ssec.ToString("00");
	}
	public void SetBonus(int sbonus)
	{
		
		bonusText.Text =  sbonus.ToString();
	}
	
	
	
	public void ShakeCamera()
	{
		if(isShake)
		return;
		
		iTween.ShakePosition (uicamera,iTween.Hash("x",0.1f,"y", 0.1f,"islocal", true, "time", 10000, "looptype", iTween.LoopType.loop,"name", "ShakeCamera"));
			
		isShake = true;
		
	}
	
	public void StopShakeCamera()
	{
		if(isShake)
		{
			iTween.StopByName("ShakeCamera");
			uicamera.transform.localPosition = new Vector3(0,0,uicamera.transform.localPosition.z);
		
			isShake = false;
		
		}
	}
	
	public void OpenNos()
	{
		isNosOpen = true;
	}
	
	public void CloseNos()
	{
		isNosOpen = false;
	}
	
	public void SetNosValue(float nosvalue)
	{
		// Eases the bar's clip height toward nosvalue by a factor of 10 per second, so nosvalue is
		// read as a fraction of the full bar.
		nosbar.ClipRect = new Rect(0,0,1,Mathf.Lerp(nosbar.ClipRect.height,nosvalue,10*Time.deltaTime));
	}
	
	public void ShowMotionButton()
	{
		for(int i=0;i<motionButtons.Length;i++){
		
			motionButtons[i].MoveBack();
		
		}
	}
	
	public void HideMotionButton()
	{
		for(int i=0;i<motionButtons.Length;i++){
		
			motionButtons[i].MoveTo();
		
		}
	}
	
	public void Motion1()
	{
		nowMotion = 1;
	}
	
	public void Motion2()
	{
		nowMotion = 2;
	}
	
	public void Motion3()
	{
		nowMotion = 3;
	}
	
	public void MotionOver()
	{
		nowMotion = 0;
	}
	
	public void DownAngleLeft()
	{	
		angleDir = -1;
	}
	public void DownAngleRight()
	{
		angleDir = 1;
	}
	
	/// <summary>
	/// This clears the lean only if this side is still the one held, so releasing left after
	/// pressing right keeps the right lean.
	/// </summary>
	public void UpAngleLeft()
	{
		if(angleDir == -1){
		angleDir = 0;
		}
	}
	public void UpAngleRight()
	{
		if(angleDir == 1){
		angleDir = 0;
		}
	}
	
	public void DownMotoLeft()
	{	
		motoDir = -1;
	}
	public void DownMotoRight()
	{
		motoDir = 1;
	}
	
	public void UpMotoLeft()
	{
		if(motoDir == -1){
		motoDir = 0;
		}
	}
	public void UpMotoRight()
	{
		if(motoDir == 1){
		motoDir = 0;
		}
	}
}
