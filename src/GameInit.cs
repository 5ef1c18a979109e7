using UnityEngine;

public class GameInit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Entry scene that goes straight to GameCover on its first Start.
		ChangeScene.StartChange("GameCover",2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
