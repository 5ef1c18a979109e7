using UnityEngine;

public class BodyHitDetect : MonoBehaviour {

	public MotoCar motocar;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Any 2D collision with this body kills the rider; there is no layer or tag filter.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		motocar.isDead = true;
	}
}
