/*
 * Represents a garage car entry whose unlock state is stored in PlayerPrefs under carName followed
 * by "unlock". On start it unlocks and saves itself once the cup count reaches needCup. It tints
 * its sprites white when unlocked and black when locked. Update keeps checking the stored flag, so
 * an unlock saved elsewhere shows up.
 */
using UnityEngine;

public class CarSelectButton : MonoBehaviour {

	public UITweenCtrl uiTweenCtrl;
	
	public tk2dSprite[] bodys;
	
	public int needCup;
	
	public bool isunlock;
	
	public string carName="car1";
	
	// Use this for initialization
	void Start () {
		 if(PlayerPrefs.GetInt(carName+"unlock",0)==1)
		 {
		 	ShowBody();
		 	isunlock = true;
		 }
		 else if(Main.Sington().cupCount>=needCup)
		 {
		 	PlayerPrefs.SetInt(carName+"unlock",1);
		 	ShowBody();
		 	// This re-enables the UI manager's object, which GarageCtrl.OnCar checks before it
		 	// acts on a press.
		 	tk2dUIManager.Instance.gameObject.SetActive(true);
		 	isunlock = true;
		 }
		 else
		 {
		 	HideBody();
		 }
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt(carName+"unlock",0)==1)
		 {
		 	ShowBody();
		 	tk2dUIManager.Instance.gameObject.SetActive(true);
		 	isunlock = true;
		 }
	}
	
	void NewCar()
	{
		tk2dUIManager.Instance.gameObject.SetActive(true);
		 Main.Sington().PlaySound("unlock",1f,1,0,0);

		ShowBody();
		isunlock = true;
		 	PlayerPrefs.SetInt(carName+"unlock",1);
		
	}
	
	public void Chose()
	{	
		uiTweenCtrl.Show();
		
		Main.Sington().nowCarName = carName;
	}
	
	public void NoChose()
	{
		uiTweenCtrl.Hide();
	}
	
	public void ShowBody()
	{
		for(int i=0;i<bodys.Length;i++)
		{
			bodys[i].color = new Color(1,1,1,1);
		}
	}
	
	public void HideBody()
	{
		for(int i=0;i<bodys.Length;i++)
		{
			bodys[i].color = new Color(0,0,0,1);
		}
	}
}
