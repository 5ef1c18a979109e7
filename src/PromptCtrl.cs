/*
 * Shows a message in a fresh copy of the Prompt prefab, and OnOk removes that copy.
 */
using UnityEngine;

public class PromptCtrl : MonoBehaviour {

	public EasyFontTextMesh easytext;
	
	public static void ShowPromptCtrl(string message)
	{
		GameObject prompt = (GameObject)Instantiate(Resources.Load("Prompt"));
		prompt.GetComponent<PromptCtrl>().easytext.Text = message;
	}
	
	void OnOk()
	{
		Destroy(gameObject);
	}
}
