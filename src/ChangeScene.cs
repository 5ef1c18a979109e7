using UnityEngine;

public class ChangeScene : MonoBehaviour {

	public static string lastSceneName;
	
	string sceneName;
	
	/// <summary>
	/// Loads sceneName after a fade of 1/speed seconds, which lets the buttons' slide-out play.
	/// </summary>
	public static void StartChange(string sceneName,float speed)
	{
		lastSceneName = Application.loadedLevelName;
		
		ChangeScene change = new GameObject("ChangeScene").AddComponent<ChangeScene>();
		change.sceneName = sceneName;
		change.Invoke("Load",1/speed);
	}
	
	void Load()
	{
		Application.LoadLevel(sceneName);
	}
}
