using UnityEngine;

/// <summary>
/// The bike's drive: motoDir drives it on the ground, angleDir leans it, and angle sums its turning.
/// </summary>
public class LANVOZACar : MonoBehaviour {

	public int motoDir;
	
	public int angleDir;
	
	public bool isHitGround;
	
	public float angle;
	
	public Rigidbody2D body;
	
	public HitDetect[] wheels;
	
	public float speed = 5;
	
	public float turnSpeed = 240;
	
	float lastRotation;
	
	void Start () {
		lastRotation = body.rotation;
	}
	
	void Update () {
		isHitGround = false;
		for(int i=0;i<wheels.Length;i++)
		{
			if(wheels[i].isHit)
			{
				isHitGround = true;
			}
		}
		
		if(isHitGround)
		{
			body.velocity = new Vector2(motoDir*speed,body.velocity.y);
		}
		
		// Leaning right (1) turns clockwise, which lowers the rotation.
		body.angularVelocity = -angleDir*turnSpeed;
		
		angle += body.rotation-lastRotation;
		lastRotation = body.rotation;
	}
	
	public void DestroyCar()
	{
		Destroy(gameObject);
	}
}
