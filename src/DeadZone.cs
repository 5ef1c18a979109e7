/*
 * Marks the motorcycle dead when a layer 8 collider enters this trigger.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour {

	 void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.layer == 8 && !GameRunCtrl.GetSingTon().motoCar.isDead)
		{
			GameRunCtrl.GetSingTon().motoCar.isDead = true;
		}
	}
}
