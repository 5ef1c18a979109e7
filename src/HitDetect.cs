/*
 * Reports whether something entered this trigger. Any exit clears the flag, even if another
 * collider is still inside.
 */
using UnityEngine;

public class HitDetect : MonoBehaviour {

	public bool isHit;
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		isHit = true;
		
	}
	
	void OnTriggerExit2D (Collider2D other)
	{
		isHit = false;
	}
}
