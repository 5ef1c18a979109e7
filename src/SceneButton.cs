/*
 * Shows a scene-select button as locked or unlocked, based on a saved per-scene flag or the global
 * Main.isunlock. When the scene's first-level flag is saved and enough cups are held, it plays a
 * one-time unlock. Start may schedule ShowUnlock, which saves the flag, and Update then keeps the
 * unlocked look. OnLevel either loads the scene or shows a prompt explaining what is missing.
 */
using System;
using UnityEngine;

public class SceneButton : MonoBehaviour
{
	private void Start()
	{
		if (PlayerPrefs.GetInt("SceneUnlock" + this.sceneLevel, 0) == 1 || Main.isunlock)
		{
			this.lockobj.gameObject.SetActive(false);
			this.unlockobj.gameObject.SetActive(true);
		}
		else
		{
			// In this eligible-but-locked case the UI manager is switched off so no input arrives
			// during the two-second wait, and ShowUnlock turns it back on.
			if (PlayerPrefs.GetInt("Level" + this.sceneLevel + "_1", 0) == 1 && Main.Sington().cupCount >= this.needcup)
			{
				this.lockobj.gameObject.SetActive(true);
				this.unlockobj.gameObject.SetActive(false);
				base.Invoke("ShowUnlock", 2f);
				tk2dUIManager.Instance.gameObject.SetActive(false);
			}
			// Both paths end showing the lock here; the eligible path flips to unlocked only when
			// ShowUnlock runs.
			this.lockobj.gameObject.SetActive(true);
			this.unlockobj.gameObject.SetActive(false);
		}
	}

	private void Update()
	{
		// Rechecked every frame so that a flag saved after Start, such as by ShowUnlock, switches
		// the visuals.
		if (PlayerPrefs.GetInt("SceneUnlock" + this.sceneLevel, 0) == 1 || Main.isunlock)
		{
			this.lockobj.gameObject.SetActive(false);
			this.unlockobj.gameObject.SetActive(true);
		}
	}

	private void ShowUnlock()
	{
		// The effect is placed at the button's x and y with a z of -2.
		UnityEngine.Object.Instantiate(Resources.Load("unlockEffect"), new Vector3(base.transform.position.x, base.transform.position.y, -2f), Quaternion.Euler(0f, 0f, 0f));
		Main.Sington().PlaySound("unlock", 1f, 1f, 0f, 0f);
		this.lockobj.gameObject.SetActive(false);
		this.unlockobj.gameObject.SetActive(true);
		tk2dUIManager.Instance.gameObject.SetActive(true);
		// Saving the flag makes later Start, Update and OnLevel calls treat the scene as unlocked,
		// so the unlock plays only once.
		PlayerPrefs.SetInt("SceneUnlock" + this.sceneLevel, 1);
	}

	public void OnLevel()
	{
		if (Main.isunlock || PlayerPrefs.GetInt("SceneUnlock" + this.sceneLevel, 0) == 1)
		{
			Main.Sington().scene = this.sceneLevel;
			// Level 0 makes SceneLevelCtrl select the last unlocked level of the loaded scene.
			Main.Sington().level = 0;
			ChangeScene.StartChange("Scene" + this.sceneLevel, 1f);
			// Disabling the UI manager blocks further button presses while the scene changes.
			tk2dUIManager.Instance.gameObject.SetActive(false);
			GameObject.Find("tk2dCamera").GetComponent<GameCaverUICtrl>().HideButtons();
		}
		else if (Main.Sington().cupCount < this.needcup)
		{
			PlayerPrefs.SetString("unlocknaam", "level" + this.sceneLevel);
			PromptCtrl.ShowPromptCtrl("   Only when you have " + this.needcup + " cups,\nthis scene can be unlocked.");
		}
		else if (PlayerPrefs.GetInt("SceneUnlock" + this.sceneLevel, 0) == 0)
		{
			PlayerPrefs.SetString("unlocknaam", "level" + this.sceneLevel);
			PromptCtrl.ShowPromptCtrl("   You have to pass all the levels in \n   previous scene to unlock this one.");
		}
		else
		{
			Main.Sington().scene = this.sceneLevel;
			Main.Sington().level = 0;
			ChangeScene.StartChange("Scene" + this.sceneLevel, 1f);
			tk2dUIManager.Instance.gameObject.SetActive(false);
			GameObject.Find("tk2dCamera").GetComponent<GameCaverUICtrl>().HideButtons();
		}
	}

	public Transform lockobj;

	public Transform unlockobj;

	public int sceneLevel;

	public int needcup = 10;
}
