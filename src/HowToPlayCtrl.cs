/*
 * Pages through a how-to-play strip by tweening it left in steps of 20 units per page. It hides
 * whichever arrow would go past the first or last page.
 */
using UnityEngine;
using Holoville.HOTween;

public class HowToPlayCtrl : MonoBehaviour {

	public Transform page;
	public int nowPage;
	public Transform rightbutton;
	public Transform leftbutton;
	
	public int maxpage=3;
	// Use this for initialization
	void Start () {
	
		if(!AudioController.IsPlaying("music"))
		{
			Main.Sington().PlayMusic("music");
		}
	
		DealButton();
	}
	
	public void BackGameCover()
	{
		ChangeScene.StartChange("GameCover",2);
	}
	
	public void GoSetting()
	{
		ChangeScene.StartChange("GameSetting",2);
	}
	
	public void OnRight()
	{
		if(nowPage<maxpage-1)
		{
			nowPage++;
			// For example, page 2 sits at x = -40.
			HOTween.To(page,0.5f,new TweenParms().Prop("localPosition",new Vector3(-nowPage*20,0,0)).Ease(EaseType.EaseOutExpo));
			
		}
		
		DealButton();
	}
	public void OnLeft()
	{

		if(nowPage>0)
		{
			nowPage--;
			HOTween.To(page,0.5f,new TweenParms().Prop("localPosition",new Vector3(-nowPage*20,0,0)).Ease(EaseType.EaseOutExpo));
			
		}
		
		DealButton();
		
	}
	
	void DealButton()
	{
		// Called in Start and after every page move, so the arrows follow nowPage.
		if(nowPage==maxpage-1)
		{
			rightbutton.localScale = new Vector3(0,0,0);
		}
		else
		{
			rightbutton.localScale = new Vector3(1,1,1);
		}
		
		
		if(nowPage==0)
		{
			leftbutton.localScale = new Vector3(0,0,0);
		}
		else
		{
			leftbutton.localScale = new Vector3(1,1,1);
		}
	}
}
