using UnityEngine;

public class CupCtrl : MonoBehaviour {

	public EasyFontTextMesh easytext;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilt every frame; the figure after the slash is fixed in code.
		easytext.Text = Main.Sington().cupCount+"/84";
	
	}
}
