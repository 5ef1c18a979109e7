using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Slides its object between where it was placed and toPosition; the last call wins.
/// </summary>
public class UIPositionTween : MonoBehaviour {

	public Vector3 toPosition;
	
	Vector3 fromPosition;
	
	void Awake () {
		fromPosition = transform.localPosition;
	}
	
	public void MoveTo()
	{
		Move(toPosition);
	}
	
	public void MoveBack()
	{
		Move(fromPosition);
	}
	
	public void SetToMoveTo()
	{
		HOTween.Kill(transform);
		transform.localPosition = toPosition;
	}
	
	void Move(Vector3 position)
	{
		HOTween.Kill(transform);
		HOTween.To(transform,0.5f,new TweenParms().Prop("localPosition",position).Ease(EaseType.EaseOutExpo));
	}
}
