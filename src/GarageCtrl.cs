/*
 * Runs the car selection screen. It hooks every car button's press to OnCar, selects the button
 * matching Main.nowCarName and spawns that car's preview from Resources by name. Picking an
 * unlocked car deselects all buttons, selects that one and respawns the preview. Picking a locked
 * car stores its name and shows how many cups it needs.
 */
using UnityEngine;

public class GarageCtrl : MonoBehaviour {

	public GameObject[] carButtonList;
	public GameObject nowCar;
	
	// Use this for initialization
	void Start () {
		
		if(!AudioController.IsPlaying("music"))
		{
			Main.Sington().PlayMusic("music");
		}
		
		for(int i=0;i<carButtonList.Length;i++)
		{
			carButtonList[i].GetComponent<tk2dButton>().ButtonPressedEvent += OnCar;
			if(carButtonList[i].GetComponent<CarSelectButton>().carName == Main.Sington().nowCarName)
			{
				carButtonList[i].GetComponent<CarSelectButton>().Chose();
				FreshCar();
			}
		}
	}
	
	void OnBack()
	{
		ChangeScene.StartChange("Scene"+Main.Sington().scene,2);
	}
	void OnGo()
	{
		ChangeScene.StartChange("GameLevel"+Main.Sington().scene,2);
	}
	
	void FreshCar()
	{
		if(nowCar)
		{
			// The previous preview is removed through its own DestroyCar before the new one is
			// loaded.
			nowCar.GetComponent<LANVOZACar>().DestroyCar();
		}
		
		nowCar= (GameObject)Instantiate(Resources.Load(Main.Sington().nowCarName),new Vector3(1.6544f,0.75517f,0),Quaternion.Euler(0,0,0));
	
	}
	
	void OnCar(tk2dButton evt)
	{
		// Presses are ignored while the UI manager's object is inactive.
		if(!tk2dUIManager.Instance.gameObject.activeSelf)
		return;
		
		if(evt.gameObject.GetComponent<CarSelectButton>().isunlock)
		{
			for(int i=0;i<carButtonList.Length;i++)
			{
				carButtonList[i].GetComponent<CarSelectButton>().NoChose();
			}
			
			evt.gameObject.GetComponent<CarSelectButton>().Chose();
			
			FreshCar();
		}
		else
		{
			PlayerPrefs.SetString("unlocknaam",evt.gameObject.GetComponent<CarSelectButton>().carName);
			
			PromptCtrl.ShowPromptCtrl("   Only when you have "+evt.gameObject.GetComponent<CarSelectButton>().needCup+" cups,\n this motorcycle can be unlocked.");
		}
	}
}
