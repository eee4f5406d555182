/*
 * Handles a fired projectile. On entering a trigger it compares the other object's tag with its
 * own SideBullet to decide whether to detonate. A detonation spawns explosion and smoke prefabs
 * just above the bullet and destroys it. When SmokeF is set, a coroutine leaves a trail of circle
 * smoke turned to the bullet's heading.
 */
using UnityEngine;
using System.Collections;

public class BulletController : MonoBehaviour {
	
	public bool CanDotanate;
	
	public bool SmokeF;
	
	bool EnterAlready;
	
	public GameObject PlayerBody,Smoke,Explosion,CircleSmoke,Empty;
	
	GameObject arrow;
	
	GameObject arrowSmoke;
	
	GameObject Smokefx;
	
	GameObject Emptyfx;
	
	public bool IceSwitch;
	
	public bool AirSupport;
	
	public bool PlaneSwitch;
	
	public GameObject ChildCircle;
	
	float angleDirection,PosDirection;
	
	public int BulletID;
	
	public int PlayerAtk;
	public int PlayerDmg;
	public int PlayerLuck;
	public int PlayerCrit;
	public bool LiveBullet;
	public int Shot50;

	public bool ShotTriden;
	public int ShotMultiply;  

	public int SideBullet=1;
	// Use this for initialization
	void Start () 
	{
		if(SmokeF){
			StartCoroutine (Smoking ());
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Tag codes are 1 Player, 2 Enemy, 3 Die and 0 anything else.
		int Tag=0;
		if(other.gameObject.CompareTag ("Enemy"))
		{
			Tag=2;
		}
		if(other.gameObject.CompareTag ("Player"))
		{
			Tag=1;
		}
		if(other.gameObject.CompareTag ("Die"))
		{
			Tag=3;
		}

		
		// It detonates on any UDS object, and a side-2 bullet with CanDotanate also detonates on
		// another Bullet-tagged object. Otherwise it needs a Player or Enemy of the other side.
		// For example, SideBullet 1 explodes on an Enemy but passes through a Player.
		if ((other.gameObject.CompareTag ("UDS")) ||
		    ((SideBullet!=Tag && CanDotanate) && other.gameObject.tag == ("Bullet")&& Tag==0 && SideBullet==2) ||
		    ((SideBullet!=Tag && other.gameObject.tag != ("Bullet")) && Tag!=0 && Tag!=3)) {
			arrow = Instantiate (Explosion, new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z), Quaternion.identity);
			arrowSmoke = Instantiate (Smoke, new Vector3 (transform.position.x, transform.position.y + 0.6f, transform.position.z), Quaternion.identity);
			Destroy (gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D other) 
	{
		if(other.gameObject.CompareTag ("Map")){
		
		}

	}

	IEnumerator Smoking ()
	{
		int CurrentTime = 0;
		yield return new WaitForSeconds (0.05f);
		// CurrentTime never changes, so puffs are attempted every 0.02 s until the bullet is
		// destroyed.
		while (CurrentTime<1) {
				// The Empty child marks a pending puff; the next puff waits until ChildCircle is
				// empty again.
				if (ChildCircle.transform.childCount == 0) {
					Emptyfx = Instantiate (Empty, new Vector3 (ChildCircle.transform.position.x, ChildCircle.transform.position.y, ChildCircle.transform.position.z), Quaternion.identity);
					Emptyfx.transform.parent = ChildCircle.transform;
					
					Smokefx = Instantiate (CircleSmoke, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
					// The scale sign gives the direction, so the z angle is negated for a bullet
					// facing left.
					angleDirection = transform.localScale.x;
						if (angleDirection > 0) {
						PosDirection = transform.eulerAngles.z;
						}
						if (angleDirection < 0) {
						PosDirection = -transform.eulerAngles.z;
						}
					Smokefx.transform.localRotation = Quaternion.Euler (0, 0, PosDirection);
				}
			yield return new WaitForSeconds (0.02f);

		}
	}
}
