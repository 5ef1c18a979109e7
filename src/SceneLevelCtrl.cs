/*
 * Sets up the level-select screen: it starts the music if it is not playing, initialises every
 * level button and subscribes OnLevel to its press event. It then selects a level from Main's
 * stored level, which counts from 1.
 */
using UnityEngine;

public class SceneLevelCtrl : MonoBehaviour
{
	private void Start()
	{
		if (!AudioController.IsPlaying("music"))
		{
			Main.Sington().PlayMusic("music");
		}
		int unlockedCount = 0;
		for (int i = 0; i < this.levellist.Length; i++)
		{
			this.levellist[i].GetComponent<LevelButton>().Init();
			this.levellist[i].GetComponent<tk2dButton>().ButtonPressedEvent += this.OnLevel;
			if (this.levellist[i].GetComponent<LevelButton>().isunlock)
			{
				unlockedCount++;
			}
		}
		if (Main.Sington().level == 0)
		{
			// With no level chosen yet, the last unlocked button is selected; this needs at least
			// one unlocked level, or unlockedCount - 1 is -1.
			this.levellist[unlockedCount - 1].GetComponent<LevelButton>().Chose();
			Main.Sington().level = unlockedCount;
		}
		else
		{
			// A stored level of 3 selects levellist[2].
			this.levellist[Main.Sington().level - 1].GetComponent<LevelButton>().Chose();
		}
	}

	public void OnLevel(tk2dButton evt)
	{
		// Presses are ignored while the UI manager is inactive, as during an unlock or a scene
		// change.
		if (tk2dUIManager.Instance.gameObject.activeSelf)
		{
			for (int i = 0; i < this.levellist.Length; i++)
			{
				// Every button is cleared first, so only the pressed one stays chosen.
				this.levellist[i].GetComponent<LevelButton>().NoChose();
			}
			Main.Sington().level = evt.gameObject.GetComponent<LevelButton>().level;
			evt.gameObject.GetComponent<LevelButton>().Chose();
		}
	}

	private void OnGo()
	{
		ChangeScene.StartChange("Garage", 2f);
	}

	private void GoBack()
	{
		ChangeScene.StartChange("GameCover", 2f);
	}

	public GameObject[] levellist;
}
