using UnityEngine;

/// <summary>
/// The popup of a trick's bonus; it adds the bonus and removes itself a second later.
/// </summary>
public class MotionBonusShow : MonoBehaviour {

	public void Animation1()
	{
		Show(100);
	}
	
	public void Animation2()
	{
		Show(200);
	}
	
	void Show(int bonus)
	{
		GameRunCtrl.GetSingTon().gameBonus += bonus;
		Destroy(gameObject,1);
	}
}
