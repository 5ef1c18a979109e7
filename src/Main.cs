using UnityEngine;

/// <summary>
/// The game's one set of state and settings, made at first use from PlayerPrefs.
/// </summary>
public class Main {

	public static Main sington;
	
	// What a purchase would set; this game has none, so it stays false.
	public static bool isunlock;
	
	public int cupCount;
	
	public string nowCarName = "car1";
	
	public int scene;
	
	public int level;
	
	public int ctrlType;
	
	public bool isMuiscOn;
	
	public bool isSoundOn;
	
	public static Main Sington()
	{
		if(sington == null)
		{
			sington = new Main();
		}
		return sington;
	}
	
	Main()
	{
		isMuiscOn = PlayerPrefs.GetInt("isMuiscOn",1)==1;
		isSoundOn = PlayerPrefs.GetInt("isSoundOn",1)==1;
		ctrlType = PlayerPrefs.GetInt("ctrlType",0);
		cupCount = PlayerPrefs.GetInt("cupCount",0);
		
		// The first level of the first world is always open; every other unlock is earned from it.
		PlayerPrefs.SetInt("Level1_1",1);
	}
	
	public void SaveSetting()
	{
		PlayerPrefs.SetInt("isMuiscOn",isMuiscOn?1:0);
		PlayerPrefs.SetInt("isSoundOn",isSoundOn?1:0);
		PlayerPrefs.SetInt("ctrlType",ctrlType);
	}
	
	public void PlaySound(string name,float volume,float pitch,float delay,float startTime)
	{
		if(isSoundOn)
		{
			AudioController.Play(name);
		}
	}
	
	public void PlayMusic(string name)
	{
		if(isMuiscOn)
		{
			AudioController.PlayMusic(name);
		}
	}
}
