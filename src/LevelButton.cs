using UnityEngine;

public class LevelButton : MonoBehaviour {

	public int level;
	
	public bool isunlock;
	
	public Transform lockobj;
	
	public Transform unlockobj;
	
	public UITweenCtrl uiTweenCtrl;
	
	public void Init()
	{
		isunlock = PlayerPrefs.GetInt("Level"+Main.Sington().scene+"_"+level,0)==1;
		
		lockobj.gameObject.SetActive(!isunlock);
		unlockobj.gameObject.SetActive(isunlock);
		
		// SceneLevelCtrl.OnLevel has no lock check of its own, so a locked button takes no press.
		GetComponent<tk2dButton>().enabled = isunlock;
	}
	
	public void Chose()
	{
		uiTweenCtrl.Show();
	}
	
	public void NoChose()
	{
		uiTweenCtrl.Hide();
	}
}
