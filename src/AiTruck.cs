/*
 * Drives a computer-controlled truck. A coroutine started in Start re-decides once per second: it
 * finds the nearest object carrying the opposing tag and sets a horizontal speed through WalkLeft,
 * WalkRight or StopMoving. Update applies that speed to the Rigidbody2D every frame, plays the
 * walk animation and spawns dust. FixedUpdate mirrors the name panel to the facing direction and
 * tilts the body to the ground below. Outside calls flip the shared Alive, Hurt and Tempora flags,
 * which gate both the animations and the AI.
 */
using UnityEngine;
using System.Collections;

public class AiTruck : MonoBehaviour {
	
	/// <summary>
	/// While set, the AI walks left until x drops below RetreatToLeftx, then clears this flag and
	/// resumes chasing.
	/// </summary>
	public bool RetreatToLeft;
	public float RetreatToLeftx;
	/// <summary>
	/// These only block the scale flip; facingRight still changes, so dust and the name panel
	/// follow the new direction.
	/// </summary>
	public bool DisableTurnRight;
	public bool DisableTurnLeft;
	public GameObject DustLeft,DustRight,DustBase,EmptyDust;
	public bool randomAiming;
	float myAngle;
	float dirX, dirY,rotateAngle;
	public float AimingDistance=10f;
	Rigidbody2D rb;
	
	bool isShooting,isReload,onGround,onJumping,onMove,onSwitch,isShooting2,isShooting3;
	
	private GameObject goPrefab;
	
	public bool ActivatedAttack;
	public bool Onsight;
	
	/// <summary>
	/// Start reads an Animator from every one of the 18 slots, so each must be assigned in the
	/// Inspector.
	/// </summary>
	public GameObject[] Explode=new GameObject[18];
	private Animator[] ExplodeAnim= new Animator[18];
	
	public AudioClip booob;
	public AudioClip booom;
	private AudioSource Audio;
	
	public float speedX=1.5f; 
	public float activatedDistance=10f;
	public float activatedGun=5f;

	float speed;
	public bool IgnoreRay;
	Animator anim;
	
	/// <summary>
	/// Awake fills only slots 1 and 2, so SideBullet must be 1 (hunt "Enemy") or 2 (hunt "Player").
	/// </summary>
	string[] TagFind =new string[3];
	
	public int SideBullet=1;
	float speedXonAir=0.5f;

	public bool facingRight;
	/// <summary>
	/// Latch set after Idle plays, so repeated StopMoving calls don't restart the clip; walking or
	/// TemporaShrimp clears it.
	/// </summary>
	public bool Tempora;
	bool Hurt;

	public bool Alive=true;
	
	public GameObject PanelName;
	
	
	
	// Use this for initialization
	void Start () 
	{
		onMove =false;
		onJumping=false;
		onGround=false;	
		isShooting=false;
		isReload=false;
		anim = GetComponent<Animator>();
		for(int x=0;x<18;x++){
			ExplodeAnim[x]=Explode[x].GetComponent<Animator> ();
		}
		rb = GetComponent<Rigidbody2D> ();
		
		// Started after anim and rb are assigned, because the coroutine's first pass runs at once
		// and may call StopMoving, which uses anim.
		StartCoroutine(AI2());
	}
	void Awake()
	{
		TagFind[1]="Enemy";
		TagFind[2]="Player";
		Audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// Speed changes only once per second in AI2, so this keeps the last chosen velocity
		// applied between decisions.
		MovePlayer(speed);
	}
	void FixedUpdate()
	{
		
		if (transform.localScale.x<0) {
			facingRight=false;
			Vector3 theScale = PanelName.transform.localScale;
			theScale.x = -Mathf.Abs(theScale.x);
			PanelName.transform.localScale = theScale;
			if(transform.localEulerAngles.z!=0){
				PanelName.transform.localRotation =Quaternion.Euler (0,0,transform.localEulerAngles.z);
			}
		}
		if (transform.localScale.x>0) {
			facingRight=true;
			Vector3 theScale = PanelName.transform.localScale;
			theScale.x = Mathf.Abs(theScale.x);
			PanelName.transform.localScale = theScale;
			if(transform.localEulerAngles.z!=0){
				PanelName.transform.localRotation =Quaternion.Euler (0,0,-Mathf.Abs(transform.localEulerAngles.z));
			}
		}





		// The code skips hit[0] and uses the second hit of the downward ray as the surface, so it
		// needs at least two hits. Atan2(normal.x, normal.y) is the slope in degrees from
		// vertical, and the z rotation becomes its negative. For example, a normal of (0.5, 0.866)
		// gives 30 and a tilt of -30.
		if (!IgnoreRay) {
			if(onGround==true){

				RaycastHit2D[] hit = new RaycastHit2D[2];
				float angle;
				float finalangle;
				int numhit = Physics2D.RaycastNonAlloc(transform.position, -Vector2.up, hit);
				if (numhit>1){
				angle = Mathf.Atan2(hit[1].normal.x,hit[1].normal.y) * 180 / Mathf.PI;
				finalangle = -Mathf.Abs (angle);
				if(angle<0){
					finalangle = Mathf.Abs (angle);
				} 
				transform.rotation=Quaternion.Euler( 0,0, finalangle);
				}
			}
		}

	}
	
	void OnCollisionEnter2D (Collision2D other) 
	{
		// onGround is cleared only in Start, so after the first landing it stays true.
		if(other.gameObject.tag == "GROUND"||other.gameObject.tag == "UDS"||other.gameObject.tag == "DS") 
		{ 
			onGround = true; 
			onJumping = false; 
		}	
	}
	public void WalkRight()
	{
		
		onMove =true;
		speed = speedX * Mathf.Abs(dirX);
		speed = speedX;
		if (!facingRight) {
			facingRight=true;
			Vector3 theScale = transform.localScale;
			theScale.x = Mathf.Abs(theScale.x);
			if(!DisableTurnRight){
				transform.localScale = theScale;
			}
			
		}
	}
	
	public void WalkLeft()
	{
		
		onMove =true;
		speed = -(speedX * Mathf.Abs(dirX));
		speed = -speedX ;
		if (facingRight) {
			facingRight=false;
			Vector3 theScale = transform.localScale;
			theScale.x = -Mathf.Abs(theScale.x);
			if(!DisableTurnLeft){
				transform.localScale = theScale;
			}
		} 
	}
	
	/// <summary>
	/// Zeroes speed and plays Idle once, only when grounded, not shooting or switching, alive and
	/// not hurt.
	/// </summary>
	public void StopMoving()
	{
		
		speed = 0;
		onMove =false;
		if (onGround && !isShooting && !onSwitch && !Tempora && Alive && !Hurt) {
			anim.Play ("Idle");
			Tempora=true;
		}
		
	}
	/// <summary>
	/// Same gate as StopMoving but for an airborne truck, and it leaves speed unchanged.
	/// </summary>
	public void StopMovingAir()
	{
	
		if (!onGround && !isShooting && !onSwitch && !Tempora && Alive && !Hurt) {
			anim.Play ("Idle");
			Tempora=true;
		}
		
	}
	void MovePlayer(float playerSpeed)
	{
		// The walk clip and dust need non-zero speed, ground contact, life and no hurt, yet
		// velocity is written below on every call regardless.
		if ((playerSpeed < 0 || playerSpeed > 0) && (!isShooting || onMove) && Alive && !Hurt && onGround) {
			if (!isShooting) {
				anim.Play ("Walk");
				Tempora = false;
			}
			if (isShooting) {
				Tempora = false;
			}
			// The EmptyDust child acts as a marker, so the next puff appears only after that child
			// is gone.
			if(DustBase.transform.childCount==0){
			GameObject TempEmptyDust = Instantiate(EmptyDust, new Vector3(0, 0, 0), transform.rotation);
			TempEmptyDust.transform.SetParent(DustBase.transform,false);
				
				if (facingRight){
					goPrefab=DustRight;
				}
				if (!facingRight){
					goPrefab=DustLeft;
				}
				 
				 Instantiate (goPrefab,DustBase.transform.position , Quaternion.identity);
			}
		}
		rb.velocity = new Vector3 (speed, rb.velocity.y, 0f);
	}
	public void TemporaShrimp()
	{
		Tempora = false;
	}
	public void StillAlive()
	{
		myAngle=0;
		Alive = false;
	}
	public void Hurting()
	{
		Hurt = true;
	}
	/// <summary>
	/// Hurt is cleared before StopMoving so that its Idle gate can pass.
	/// </summary>
	public void HurtingQe()
	{
		Hurt = false;
		StopMoving ();
	}
	IEnumerator AI2()
	{
		
		float xdistance=0f;
		float ydistance=0f;
		int CurrentTime=0;
	
		// CurrentTime never changes, so this loop repeats every second while the coroutine lives.
		while (CurrentTime<2) {
			
			if (Alive) {
				if (RetreatToLeft) {
					if (RetreatToLeftx<transform.position.x) {
						Debug.Log ("Walk");
						WalkLeft ();
					}
					if (RetreatToLeftx>transform.position.x) {
						Debug.Log ("Walk");
						RetreatToLeft = false;
						StopMoving ();
					}
				}
				if (!RetreatToLeft) {
					GameObject closestEnemy = FindClosestEnemy ();
					if (closestEnemy != null) {
						xdistance = Mathf.Abs (closestEnemy.transform.position.x - transform.position.x);
						ydistance = Mathf.Abs (closestEnemy.transform.position.y - transform.position.y);
						// With activatedDistance 10 and activatedGun 5, a gap of 8 makes the truck
						// walk toward the target and a gap of 4 stops it. At exactly 5 neither
						// branch runs, so the previous speed stays. Once Onsight latches
						// ActivatedAttack, the chase continues beyond range.
						if (xdistance <= activatedDistance || ActivatedAttack) { 
							if (Onsight) {
								ActivatedAttack = true;
							}
			
							//Walk to left
							if ((closestEnemy.transform.position.x < transform.position.x) && xdistance > activatedGun)
							{
								WalkLeft ();
								Debug.Log (">>>>>>>>>>>>>Speed" + speed);
							}
							//Walk To Right
							if ((closestEnemy.transform.position.x > transform.position.x) && xdistance > activatedGun)
							{
								WalkRight ();
							}
							//Stop Moving
							if (xdistance <= AimingDistance && xdistance < activatedGun) {
								StopMoving ();
							}
						}
					}
					if (closestEnemy == null) {
						StopMoving ();
					}
				}
			}
			yield return new WaitForSeconds (1);
		}
	}
	
	/// <summary>
	/// Linear scan by squared distance, including z. The first object wins ties, and it returns
	/// null when no object has the tag.
	/// </summary>
	public GameObject FindClosestEnemy() 
	{ 
		GameObject[] gos = GameObject.FindGameObjectsWithTag(TagFind[SideBullet]); 
		GameObject closest = null;

		float distance = Mathf.Infinity; 
		Vector3 position = transform.position; 

		foreach (GameObject go in gos)
		{ 
			Vector3 diff = go.transform.position - position; 
			float curDistance = diff.sqrMagnitude; 
			if (curDistance < distance) 
			{ 
				closest = go; 
				distance = curDistance; 
			} 
		} 
		return closest; 
	}

	/// <summary>
	/// Ex1 must be 0–17. Index 14 plays booom; every other index plays booob.
	/// </summary>
	public void ExplodeTank (int Ex1)
	{

		if(Ex1==14)
		{
			Audio.PlayOneShot(booom);
		}
		else
		{
			Audio.PlayOneShot(booob);
		}
		ExplodeAnim [Ex1].Play ("Explode");
	}

	public void ExploidJump()
	{
		Debug.Log("JUMPPPPPPPPPPPPPPPPPPPPPPPPPPPPP");
		// Applies 4000 upward plus the current x velocity as a horizontal force.
		rb.AddForce (new Vector2 (rb.velocity.x,4000));
	}
}
