using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The highlight of a chosen car or level.
/// </summary>
public class UITweenCtrl : MonoBehaviour {

	public void Show()
	{
		HOTween.Kill(transform);
		HOTween.To(transform,0.5f,new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutElastic));
	}
	
	public void Hide()
	{
		HOTween.Kill(transform);
		HOTween.To(transform,0.2f,new TweenParms().Prop("localScale",new Vector3(0,0,0)));
	}
}
