/*
 * Drives a 2D player soldier: each physics step it reads the cross-platform stick to aim the
 * turret and tilt the body to sloped ground, and each frame it walks, while UI buttons call Jump,
 * shootGun/EndFire and the weapon-switch methods. A shared set of flags (onGround, onJumping,
 * isDoubleJump, isShooting, Hurt, Alive, Tempora, Parachute) is written by the movement, jump,
 * fire and collision code and decides which animation plays. Firing runs as a coroutine loop that
 * spawns a bullet every AutoBullet interval of the current gun, with force and stats taken from
 * UserAccountManager arrays indexed by GunId. With istutorial set, tutorialStage advances through
 * fixed steps that change the hint text, arrows and buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using Destructible2D;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : MonoBehaviour {

		/// <summary>
		/// The turret's current local z angle in degrees; TurretUp and TurretDown keep it inside
		/// (-60, 90).
		/// </summary>
		float CurrentANGLEx;
		float CurrentANGLEy;

		private float jumpSpeedY = 180f;						//JUMP POWER
		private float TurretSpeed = 110f; //TURRET ROTATE		
	
		/// <summary>
		/// Cleared by EndFire for one fire interval, so quick release-and-press cannot fire faster
		/// than the gun's AutoBullet rate.
		/// </summary>
		bool allowFire = true;
	
		public int SideBullet = 1; //BULLET SIDE

		public float speedX = 2f; 	//PLAYER MOVEMENT SPEED
		public float BazspeedX = 1f;	//PLAYER MOVEMENT SPEED WITH BAZOOKA
		public float JumpX = 1.2f;	//PLAYER DOUBLE JUMP SPEED
		public float JumpXBaz =0.5f;	//PLAYER DOUBLE JUMP SPEED WITH BAZOOKA
		private float speedXonAir = 0.5f;

		public bool DestructBuild; //BULLET DESTRUCT SCRAP CONSTRUCTIBLE METAL
		public AudioClip GunCOck;
		AudioSource Audio;

		AudioSource GunAudio;
		public GameObject GunSounds;
		public AudioClip[] GunSoundsId = new AudioClip[10];

		public GameObject Muzzle;
		public GameObject[] Weapona = new GameObject[10];	//GUN EQUIPPED
		GameObject ProjectileCur;

		public bool istutorial; 		//TOTORAL CHAPTER

		/// <summary>
		/// Runs from 0 to 11, advanced only one step at a time by Update, OnCollisionEnter2D,
		/// DoubleJump and SwitchWeaponS.
		/// </summary>
		int tutorialStage; //TUTORIAL MISSON STAGE


		public GameObject MyPlayer;
		public GameObject FiredButton;
		public GameObject JumpButton;
		public GameObject SwapButton;
		public GameObject MovementButton;
		public GameObject Arrow1;
		public GameObject Arrow2;
		public GameObject Arrow3;
		public GameObject Arrow3b;
		public GameObject Arrow4;
		public GameObject RegularSolider;
		public GameObject RegularTank;
		public GameObject Billboard;
		public Text Ttext;
		float Distancia;

		public GameObject BlockTutorial;
		public GameObject BlockTutorial2;
		public GameObject BlockTutorial3;

		public bool needLeftBlock;
		public float leftBlockDistance = 12f;
		public GameObject LeftBlock;


    public GameObject DustLeft;
    public GameObject DustRight;
    public GameObject DustBase;
    public GameObject EmptyDust;
    GameObject goPrefab;

    public bool IgnoreRay; //IGNORE THE RAY OF PLAYER TO +50 METER



    public bool Parachute; //WHILE IN AIR, USE PARACHUTE
    public bool CanRoll; //ROLL AFTER JUMP

    public GameObject Para;	// PARACHUTE
    public bool Alive = true;
		
	/// <summary>
	/// Set true once Idle or Para has been played, so StopMoving does not restart the idle
	/// animation every frame; any other animation clears it again.
	/// </summary>
	public bool Tempora;
	bool Hurt;

	public int PlayerAtk;
	public int PlayerDmg;
	public int PlayerLuck;
	public int PlayerCrit;

	bool onRoll;


		Animator paraAnim;


		public GameObject PanelName;

		public GameObject FireButton;
		/// <summary>
		/// Holds the running auto-fire coroutine, so shootGun and EndFire can stop that exact
		/// instance.
		/// </summary>
		IEnumerator TimeIE;
		float length; // to check flip

		float Anglexx;
		float ShootAngle;
		public GameObject rayStartFront;
		public GameObject rayStartBack;
		public GameObject FirePosition;
		public GameObject BallAngle;
		GameObject arrow;
		GameObject Nuzzle;

		float currentAngle;
		public GameObject TurretAngle;

		float PowerBullet = 0.75f;

		Transform firePos;

		public GameObject Mouth;
		Animator mouthAnim;

		public GameObject[] Bullet = new GameObject[8];

		float myAngle;
		/// <summary>
		/// Last aim angle with vertical input, restored into myAngle when the stick is released.
		/// </summary>
		float tmyAngle;


		float dirX;
		float dirY;

		float rotateAngle;

		Rigidbody2D rb;
		bool facingRight;

		bool isShooting;
		bool isReload;

		bool onGround;
		bool onJumping;
		bool onMove;
		bool isDoubleJump;

		float speed;

		Animator anim;

		float myBodyAngle;
		float ShotAngle;

		float minAngle = 15f;
		float maxAngle = 90f;


	private PlayerData DataPlayer;

	private int GunId;




	//data to possitioning bullet from barel
		public GameObject[] FirePositionX = new GameObject[8];
		public GameObject[] MuzzleX = new GameObject[8];
	//data to possitioning bullet from barel


	void Awake () {

			// Forces a scale of 0.4 and keeps only the facing sign; a scale x of exactly 0 is left
			// unchanged.
			if(transform.localScale.x < 0){
				transform.localScale = new Vector3 (-0.4f,0.4f,0.4f);
			}
			if(transform.localScale.x > 0){
				transform.localScale = new Vector3 (0.4f,0.4f,0.4f);
			}


			Audio = GetComponent<AudioSource> ();
			GunAudio = GunSounds.GetComponent<AudioSource> ();

			paraAnim = Para.GetComponent<Animator> ();

			if(Parachute == false)
			{
				Para.gameObject.SetActive(false);

			}

			if(Parachute == true)
			{
				Para.gameObject.SetActive(true); 
				paraAnim.Play("parachute");
			}
				
			anim = GetComponent<Animator> (); 
			rb = GetComponent<Rigidbody2D>();
			mouthAnim = Mouth.GetComponent<Animator> (); 

	}


	void Start () {
		
		// The tutorial starts with only movement enabled; fire, jump and swap buttons appear as
		// their stages are reached.
		if (istutorial == true){ 				/////////////////////TUTORIAL //////////////////////////////

			Ttext.text = "Chapter 1: The Battle Of Gabriel";

			FiredButton.SetActive (false);
			JumpButton.SetActive (false);
			SwapButton.SetActive (false);
			Arrow2.SetActive (false);
			Arrow3.SetActive (false);
			Arrow4.SetActive (false);

		}
		DataPlayer = GetComponent<PlayerData>();
		// GunId is the index used for every per-gun array: bullets, sounds, fire positions, weapon
		// models and the UserAccountManager stats.
		GunId = DataPlayer.BulletId;


			
			onMove = false;
			onJumping = false;
			onGround = false;

			facingRight = true;
			isShooting = false;
			isReload = false;


			TurretAngle.transform.localRotation = Quaternion.Euler (0.0f, 0.0f, 0.0f);
			CurrentANGLEx = 0f;
			ShowWEapon (GunId);
	}

		public void shootGun(){
			// Only one auto-fire loop may run, so a loop that is already running is stopped before
			// a new one is started.
			if(isShooting){
				StopCoroutine (TimeIE);
			}

			TimeIE = TimerRoutine (); // Timer Routine IEnumerator. 
			StartCoroutine (TimeIE);
		}



		void FixedUpdate() {


			if (Parachute == true) {
				// While the parachute is open, total speed is capped at 1 unit per second, so the
				// fall is slow.
				if (rb.velocity.magnitude > 1f) {
					rb.velocity = Vector3.ClampMagnitude (rb.velocity, 1f);
				}
			}		
				
			// Facing is derived from the sign of the scale, and the name panel gets the same sign
			// so that flipping the body does not mirror the text.
			if(transform.localScale.x < 0){
				facingRight = false;
				Vector3 theScale = PanelName.transform.localScale;
				theScale.x = -Mathf.Abs (theScale.x);
				PanelName.transform.localScale = theScale;

				if (transform.localEulerAngles.z != 0) {
					PanelName.transform.localRotation = Quaternion.Euler(0f, 0f, transform.localEulerAngles.z);
				}
			}

			if(transform.localScale.x > 0){
				facingRight= true;
				Vector3 theScale = PanelName.transform.localScale;
				theScale.x = Mathf.Abs (theScale.x);
				PanelName.transform.localScale = theScale;

				if (transform.localEulerAngles.z != 0) {
					PanelName.transform.localRotation = Quaternion.Euler(0f,0f, -Mathf.Abs(transform.localEulerAngles.z));
				}
			}

			if (Alive)
			{					

				dirX = CrossPlatformInputManager.GetAxis ("Horizontal");
				dirY = CrossPlatformInputManager.GetAxis ("Vertical");

				// Stick direction in degrees from the positive x axis; for example, straight up
				// (0, 1) gives 90 and up-left (-1, 1) gives 135.
				myAngle = Mathf.Atan2 (dirY,dirX) * Mathf.Rad2Deg;
			Debug.Log (">>>>>>>>>>>MY ANGLE DEFAULT" + myAngle);
				// The turret is turned only while there is vertical input, so pure horizontal
				// walking leaves the aim where it was.
				if (dirY != 0) {

					tmyAngle = myAngle;
					Rotate ();
				}

				if (dirY == 0 && dirX == 0) {
					if (facingRight) {
						myAngle = tmyAngle;
					}
					if (!facingRight) {
						myAngle = tmyAngle;
					}
				}
			
			}

			if (!Alive) {
				myAngle = 0;
			}
				

				//Raycast space
			if(!IgnoreRay){

				// The ground alignment is applied only while grounded, so the body is not tilted
				// in mid-air.
				if(onGround){

					float newAngle;
					float repairAngle;
					RaycastHit2D[] hits = new RaycastHit2D[2]; 
					// Only the second hit is used; the first hit of the downward ray is skipped.
					int hits2 = Physics2D.RaycastNonAlloc(transform.position, -Vector2.up, hits); 
				
					if (hits2 > 1 && hits[1].collider.gameObject.tag == "UDS") {

						// Measures the surface normal's tilt from vertical and turns the body the
						// opposite way to sit on the slope; for example, a normal of (0.5, 0.866)
						// gives 30, so the rotation is -30.
						newAngle = Mathf.Atan2(hits[1].normal.x, hits[1].normal.y) * Mathf.Rad2Deg;
						repairAngle = -Mathf.Abs(newAngle);

						if (newAngle < 0){
							repairAngle = Mathf.Abs(newAngle);
						}

					
						transform.rotation = Quaternion.Euler(0f,0f, repairAngle);
					
					}
				}
			}



		}
		
		
		// Update is called once per frame
		void Update () {


			if (istutorial) {


				Distancia = transform.position.x;

				// Stage 0 to 1 happens once the player walks past x = 3.
				if (Distancia > 3 && tutorialStage == 0) {
					
					tutorialStage = 1;
					Ttext.text = "Press And Hold The Fire Button!!";
					Arrow1.SetActive (false);
					Arrow2.SetActive (true);
					FiredButton.SetActive (true);

				}


				// A destroyed scene object compares equal to null in Unity, so the stage advances
				// once the soldier is killed.
				if (RegularSolider == null && tutorialStage == 1) {
					
					tutorialStage = 2;
					Ttext.text = "Single Tap Jump Button";
					Arrow2.SetActive (false);
					Arrow3.SetActive (true);
					JumpButton.SetActive (true);
					
				}


				if (Distancia > 11 && tutorialStage == 4) {
				
					tutorialStage = 5;
					Ttext.text = "Tap Swap Button, To Change Weapon";
					Arrow1.SetActive (false);
					Arrow3.SetActive (false);
					Arrow4.SetActive (true);
					SwapButton.SetActive (true);
				
				}


				// This is not a stage change; while at stage 7 past x = 19 it re-enables the swap
				// button each frame, and SwitchWeaponS then moves the stage to 8.
				if (Distancia > 19 && tutorialStage == 7) {
					SwapButton.transform.Find ("Switch").GetComponent<Button> ().interactable = true;
					Ttext.text = "This Weapon is Heavy, Change Weapon to Riffle, To Move Faster...";
					Arrow1.SetActive (false);
					Arrow3.SetActive (false);
					Arrow4.SetActive (true);

				}


				// Killing the tank during stage 5 or 6 moves the stage to 7; killing it earlier
				// has no effect here.
				if (RegularTank == null) {

					if (tutorialStage == 6 || tutorialStage == 5) {

						tutorialStage = 7;
						Ttext.text = "Move Right...";
						Arrow1.SetActive (true);
						Arrow4.SetActive (false);

					}

				}

				if (Distancia > 24 && tutorialStage == 8) {
				
					tutorialStage = 9;
					Ttext.text = "Gabriel City Has Fallen Into The Enemy... We Need to Retake Our City!!!";
					Arrow4.SetActive (false);
					Arrow3.SetActive (false);
					Arrow1.SetActive (true);

				}


				if (Distancia > 30 && tutorialStage == 9) {

					tutorialStage = 10;
					Ttext.text = "Lead The Troops...Kill All The Enemy !!!";

					// Enemies share the Player tag, so AI scripts are told apart by which
					// component they carry.
					GameObject[] gameObjects = GameObject.FindGameObjectsWithTag ("Player");

					foreach (GameObject mo in gameObjects) {
						if (mo.GetComponent<AiEnemy> () != null) {
							mo.GetComponent<AiEnemy> ().ActivatedAttack = true;
						} else if (mo.GetComponent<AiTankEnemy> () != null) {
							mo.GetComponent<AiTankEnemy> ().ActivatedAttack = true;
						}
					}
				}

				if (Distancia > 36 && tutorialStage == 10) {

					tutorialStage = 11;
					Ttext.text = string.Empty;
					Billboard.SetActive (false);
					Arrow1.SetActive (false);
				}

			}


				// Horizontal control is ignored during a double jump so the roll impulse is not
				// overwritten. Stick values between 0 and ±0.7 keep the previous speed.
				if (!isDoubleJump ) {
						if (dirX > 0.7) {
							WalkRight ();
						}
						if (dirX < -0.7) {
							WalkLeft ();
						}
						if (dirX == 0) {
							StopMoving ();
						}
			
						MovePlayer (speed);
					

				} 
}


	//BLOCK //DONT GO BACK ON TUTORIAL MISSION 3
	public void WalkRight() {


		// The left barrier trails the player: once the gap is over leftBlockDistance, the barrier
		// jumps to leftBlockDistance - 2 behind the player. For example, with distance 12, player
		// x 30 and block x 15, the gap of 15 moves the block to x 20.
		if (needLeftBlock == true) {

			float realitycheck = transform.position.x - LeftBlock.transform.position.x;
			float repaircheck = leftBlockDistance - 2;

			if (realitycheck > leftBlockDistance) {

				float Repair = transform.position.x - repaircheck;

				LeftBlock.transform.position = new Vector3 (Repair, LeftBlock.transform.position.y, LeftBlock.transform.position.z);
			}

		}





			onMove = true;
			speed = speedX;
			
			if(onJumping == true) {
				float xmove = Mathf.Abs(dirX);
				
				// A roll plays at most once per jump; onRoll is cleared only on landing.
				if (onRoll == false && xmove > 0.9f && CanRoll == true) {
					onRoll = true;
					anim.Play ("Roll");
				}
			}
			// Parachute speed takes priority over the slower bazooka speed.
			if(Parachute == true) {
				speed = speedXonAir;
			}else if(GunId== DataPlayer.BazookaId){
				speed = BazspeedX;
			}
		
			if(facingRight == false) {
				facingRight = true;
				Vector3 theScale = transform.localScale;
				theScale.x = Mathf.Abs(theScale.x);
				transform.localScale = theScale;
			}
		}
	
		public void WalkLeft() {
			Debug.Log ("WalkLeftt");
			onMove = true;
			speed = -speedX;
			
			if(onJumping == true) {
				float xmove = Mathf.Abs(dirX);
				
				if (onRoll == false && xmove > 0.9f && CanRoll == true) {
					onRoll = true;
					anim.Play ("Roll");
				}

				
			}

			if(Parachute == true) {
				speed = -speedXonAir;
			}else if(GunId== DataPlayer.BazookaId){
				speed = -BazspeedX;
			}
			if(facingRight == true) {
				facingRight = false;
				Vector3 theScale = transform.localScale;
				theScale.x = -Mathf.Abs(theScale.x);
				transform.localScale = theScale;
			}
		}
		
		public void StopMoving () {
		


				speed = 0;
				onMove = false;

				// In the air with a parachute, the Para pose is kept when movement stops.
				if(onGround == false && Parachute == true && Tempora == false && Alive == true && Hurt == false) {	
					anim.Play ("Para");
				}	

				// Idle plays only on the ground while not shooting, hurt or parachuting.
				if(onGround == true && isShooting == false && Tempora == false && Alive == true && Hurt == false && Parachute == false) {
					anim.Play ("Idle");
					mouthAnim.Play ("Normal");
					Tempora = true;
				}
		
		}

	public void StopMovingAir () {
		

	
	
		// Unlike StopMoving, this also runs in the air, choosing Para or Idle by whether the
		// parachute is open.
		if(onGround == false && isShooting == false && Tempora == false && Alive == true && Hurt == false) {

			if(Parachute == false){
				anim.Play ("Idle");
			}
			if(Parachute == true){
				anim.Play ("Para");
			}
			
			mouthAnim.Play ("Normal");
			Tempora = true;
		}
		
	}

		//PLAYER MOVEMENT
		private void MovePlayer (float playerSpeed) {

		if(onGround == false && Parachute == true && Tempora == false && Alive == true && Hurt == false) {
			anim.Play ("Para");
		}	

		// Walking animations and dust are picked only when speed is non-zero; velocity is still
		// written below in every case.
		if (playerSpeed < 0 || playerSpeed > 0) {
				if (isShooting == false || onMove == true) {


				if (Alive == true && Hurt == false) {
						if (onGround == true) {

							// The animation is picked from the shooting state and whether the
							// bazooka is held; the four branches cover every combination.
							if (isShooting == false && GunId != DataPlayer.BazookaId) {
								anim.Play ("Walk");
								Tempora = false;
							} else if (isShooting == false && GunId == DataPlayer.BazookaId) {
								anim.Play ("BazookaWalk");
								Tempora = false;
							} else if (isShooting == true && GunId == DataPlayer.BazookaId) {
								anim.Play ("BazookaShoot");
								Tempora = false;
							} else if (isShooting == true) {
								anim.Play ("WalkS");
								Tempora = false;
							}

								// A new dust puff is spawned only while DustBase has no children;
								// the EmptyDust copy placed under it blocks further puffs until it
								// is gone.
								if (DustBase.transform.childCount == 0) {

									//dust particle
									GameObject TempEmptyDust = GameObject.Instantiate(EmptyDust, new Vector3(0, 0, 0), this.transform.rotation);
									TempEmptyDust.transform.SetParent (DustBase.transform, false);  

									if (facingRight == true) {
										goPrefab = DustRight;
									}
									if (facingRight == false) {
										goPrefab = DustLeft;
									}
					
									Instantiate (goPrefab, DustBase.transform.position, Quaternion.identity);
								}
						} 
						mouthAnim.Play ("Grr");
					
					}
				}
			}


			// Replaces the horizontal velocity every frame and keeps the vertical one, so gravity
			// and jumps are not disturbed.
			rb.velocity = new Vector3 (speed, rb.velocity.y, 0);
	}


	public void TurretUp(){
		
		
		// Each call turns the turret by TurretSpeed times the frame time; for example, 110 × 0.02
		// gives 2.2 degrees. The step is skipped entirely if it would reach 90.
		currentAngle = (CurrentANGLEx + TurretSpeed * Time.deltaTime);
		bool range = true;
		
		if (range == true) {
			
			if (currentAngle < maxAngle) {
				
				CurrentANGLEx = currentAngle;
				TurretAngle.transform.localRotation = Quaternion.Euler (0.0f, 0.0f, currentAngle);
				
			}
		}
	}

	public void TurretDown(){
		
		currentAngle = (CurrentANGLEx - TurretSpeed * Time.deltaTime);
		bool range = true;
		
		
		if (range == true) {
			
			// Lower limit: a step that would reach -60 degrees or below is not applied.
			if (currentAngle > -60f) {
				
				CurrentANGLEx = currentAngle;
				TurretAngle.transform.localRotation = Quaternion.Euler (0.0f, 0.0f, currentAngle);
		
			}
		}
	}
		

		
		/// <summary>
		/// Moves the turret one step toward the stick angle, mirrored when facing left so the angle
		/// is relative to the facing.
		/// </summary>
		private void Rotate() {

			if(facingRight){
				Anglexx = myAngle;
			}

			// Mirroring example: when facing left, a stick angle of 135 becomes 45, and -135
			// becomes -45.
			if(!facingRight  &&  myAngle != 0){ 

				if (myAngle > 0) {
					Anglexx = 180 - myAngle;
				}

				if (myAngle < 0) {
				float tr = Mathf.Abs (myAngle);
					Anglexx = -180 + tr;

				}

			}
			Debug.Log (">>>>>>>>>>>>>>"+Anglexx);
			if (CurrentANGLEx < Anglexx ) {
				TurretUp ();
			}

			if (CurrentANGLEx > Anglexx) {
				TurretDown ();
			}




		}

		void OnCollisionEnter2D(Collision2D other) {


			// Landing on any of these three surface tags resets the jump state, permanently closes
			// the parachute and clears Hurt and Tempora before StopMoving picks the idle pose.
			if(other.gameObject.tag == "GROUND" || other.gameObject.tag == "UDS" || other.gameObject.tag == "DS"){

				if (istutorial && tutorialStage == 2) {
					tutorialStage = 3;
					Debug.Log ("zzzzzzzzzzzzzzzzzzz"+istutorial);
					Ttext.text = "Double Tap Jump Button";
					Arrow3.SetActive (false);
					Arrow3b.SetActive (true);
				
				}


				if (isDoubleJump == true) {
					
					Hurt = false;
				}


				onRoll = false;
				onGround = true;
				isDoubleJump = false;

				onJumping = false;
				if (Parachute == true) {
					Parachute = false;
					paraAnim.Play ("Fold");
				}
				Hurt = false;
				Tempora = false;
				StopMoving();
			}
		}






		/// <summary>
		/// DoubleJump runs first on purpose: it needs onGround false and onJumping true, which
		/// JumpCode sets. Reversed, one press from the ground would do both jumps.
		/// </summary>
		public void Jump(){
		DoubleJump ();
		JumpCode ();

		}
		//DoubleJump TWICE PRESS ZONES
			private void JumpCode () {

		Debug.Log ("SSSSSSSSSSSSSSSSS"+istutorial);

		if (onGround ==true && Alive == true) {
			
				Hurt = false;

				// Horizontal velocity is zeroed first, so the force below is in practice (0,
				// jumpSpeedY), a purely vertical push.
				rb.velocity = new Vector3 (0, rb.velocity.y, 0);
				Debug.Log ("ss");
				onGround = false;
				onJumping = true;
				rb.AddForce(new Vector2(rb.velocity.x, jumpSpeedY));
				anim.Play ("OnJump");
				Tempora = false;
			}
		}

		private void DoubleJump () {

			// Allowed only once per airborne period after a normal jump; landing clears
			// isDoubleJump.
			if (onGround == false && Alive == true && isDoubleJump == false && onJumping == true) {


			if (istutorial && tutorialStage == 3) {
				tutorialStage = 4;
				Arrow3b.SetActive (false);
				Arrow1.SetActive (true);
				BlockTutorial.SetActive (false);
				Ttext.text = "Move Right...";
			}

			Hurt = false;

			
				float jumpxx = 0f;

				// The bazooka gives a shorter dash; the sign then follows facing, so facing left
				// with the rifle gives an impulse of -1.2.
				if (GunId == DataPlayer.BazookaId) {
					jumpxx = JumpXBaz;
				} else if (GunId != DataPlayer.BazookaId) {
					jumpxx = JumpX;

				}

				if (facingRight == false) {
					jumpxx = -jumpxx;
				}

				
		
				rb.AddForce (Quaternion.Euler (new Vector3 (0, 0, 0)) * new Vector3 (jumpxx, 0, 0), ForceMode2D.Impulse);

				anim.Play ("Roll");
				isDoubleJump = true;

			}

		}





		//FIRE ZONE ////////////////////////////////////////////////////////
		IEnumerator shootBullet () {

		

		// The sound and animation play immediately; the bullet is spawned after the short wait
		// below, at the earliest on a later frame.
		GunAudio.PlayOneShot (GunSoundsId[GunId]);

		if (onMove == false && onJumping == false && Alive == true && Hurt == false) {

			if(DataPlayer.BazookaId == GunId){
				anim.Play ("Bazooka");
			}
			else if(DataPlayer.BazookaId != GunId){
				anim.Play ("Shot");
			}
			Tempora = false;
		}else if (onJumping == true && Alive == true && Hurt == false && onRoll == false && isDoubleJump == false) {
			anim.Play ("OnJumpS");
			Tempora = false;
		}
			
			mouthAnim.Play ("Grr");

			yield return new WaitForSeconds (0.0001f);

		firePos = FirePositionX[GunId].transform;		//get the fire position
			
			Vector3 PositionMissille = firePos.position;




			 // The turret's world z angle is rounded to whole degrees, and the bullet and muzzle
			 // smoke both use it.
			 ShootAngle = Mathf.Round (TurretAngle.transform.eulerAngles.z);
		
		
		ShotAngle = ShootAngle; 
	
		//Create the smoke from muzze
		Nuzzle = Instantiate (Muzzle, PositionMissille, Quaternion.identity);
		// Parented without keeping world position, then zeroed so the smoke sits exactly on this
		// gun's barrel end.
		Nuzzle.transform.SetParent(FirePositionX[GunId].transform, false);  
		Nuzzle.transform.localPosition = new Vector3 (0f,0f,0f);
		Nuzzle.transform.localScale = new Vector3 (2f,2f,2f);
		//End
				arrow = Instantiate(Bullet[GunId], PositionMissille, Quaternion.identity); //Create Bullcet
			
			arrow.AddComponent<Rigidbody2D> ();

			
			arrow.transform.eulerAngles = new Vector3 (0, 0, ShotAngle);
			Nuzzle.transform.eulerAngles = new Vector3 (0, 0, ShotAngle);

		//check the player tpscale is facingright or not
		if(facingRight == true) {
			// The impulse is 25 times the gun's velocity stat, negated when facing left; for
			// example, a stat of 2 gives 50 to the right or -50 to the left along the shot angle.
			length = Mathf.Abs(UserAccountManager.VelocityBullet[GunId]);
		}else {
		
			length = -Mathf.Abs(UserAccountManager.VelocityBullet[GunId]);
			// The sprite is mirrored to match the reversed direction.
			arrow.transform.localScale = new Vector3(-arrow.transform.localScale.x, arrow.transform.localScale.y, arrow.transform.localScale.z);
		}

		

			//Fire bullett
			arrow.GetComponent<Rigidbody2D> ().AddForce (Quaternion.Euler (new Vector3 (TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3 (25f * length, 0f, 0f), ForceMode2D.Impulse);

		//check id of destruct building or other
		if (DestructBuild == false) {
			arrow.GetComponent<D2dColliderlessImpact> ().enabled = false;
		} 

		if (DestructBuild == true) {
			arrow.GetComponent<D2dColliderlessImpact> ().enabled = true;
		}
			// Gun index 3 never damages terrain, whatever DestructBuild says.
			if(GunId == 3){
			arrow.GetComponent<D2dColliderlessImpact> ().enabled = false;
		}

		BulletController bulletControl = arrow.GetComponent<BulletController>();
			bulletControl.LiveBullet = true;

			bulletControl.SideBullet = SideBullet;

			// Attack and damage come from the per-gun tables, while luck and crit come from this
			// player's fields.
			bulletControl.PlayerAtk = UserAccountManager.AtkB[GunId];
			bulletControl.PlayerDmg = UserAccountManager.DmgB[GunId];
			bulletControl.PlayerLuck = PlayerLuck;
			bulletControl.PlayerCrit = PlayerCrit;
		}

		//Autoshoot timer
		IEnumerator TimerRoutine () {
			isShooting = true;
			int CurrentTime = 0 ;

			// CurrentTime is never increased, so the loop runs until shootGun or EndFire stops it,
			// firing once per AutoBullet interval while allowFire is true.
			while (CurrentTime < 1) { 
				
				if (allowFire == true) {
					StartCoroutine (shootBullet ());
				}
			yield return new WaitForSeconds(UserAccountManager.AutoBullet[GunId]);
		}
	}



		public void EndFire(){
		isShooting = false;
		StopCoroutine (TimeIE);

		allowFire = false;
		// The cooldown keeps allowFire false for one fire interval; a new press during it starts
		// the loop, but shots are skipped until the flag returns.
		StartCoroutine (ActivateButton ());
	}




	IEnumerator ActivateButton () { //BUTTON INTERVAL

		yield return new WaitForSeconds(UserAccountManager.AutoBullet[GunId]);
		allowFire = true;

	}

	public	void SwitchWeaponX(){
		Audio.PlayOneShot (GunCOck);
			// Switching is possible only when a bazooka id above 0 is set; the cock sound plays
			// either way.
			if (DataPlayer.BazookaId > 0 && Alive == true && Hurt == false) {
				Debug.Log ("Switch");
				anim.Play ("Switch");
				SwitchWeaponS ();
	
			}
		}

	public	void SwitchWeaponS(){

		if (istutorial && tutorialStage == 5) {

			tutorialStage = 6;
			Ttext.text = "This Weapon is Anti Mechanized Unit,But Makes Your Move Slow !!!";
			Arrow4.SetActive (false);
			SwapButton.transform.Find ("Switch").GetComponent<Button> ().interactable = false;
		
		}

		if (istutorial && tutorialStage == 7) {

			Debug.Log (">>>>>>>>>>>>>>>>>>"+tutorialStage);
			tutorialStage = 8;
			Ttext.text = "Move Right!!!";
			Arrow1.SetActive (true);

			Arrow4.SetActive (false);
			Arrow3.SetActive (false);
			BlockTutorial2.SetActive (false);

		}

		DataPlayer.SwitchWeapon();
		// After PlayerData switches, the new BulletId becomes GunId and the matching weapon model
		// is shown.
		DataPlayer.LoadWeapon (DataPlayer.GunId, DataPlayer.BazookaId, 1,DataPlayer.SwitchInt);
		GunId = DataPlayer.BulletId;
		Tempora = false;
		ShowWEapon (GunId);
		}

	public void Switcher(){
		}

	//Need for player
	public void TemporaShrimp(){
		// Clears Tempora so the next StopMoving can play Idle again.
		Tempora = false;
	}

	public void StillAlive(){
		// Marks the player dead and zeroes the aim, which stops stick input in FixedUpdate and
		// blocks the movement and jump animations.
		myAngle = 0;
		Alive = false;
	}

	public void Hurting(){
		// Hurt2 is not played during a double jump; with the parachute open, Hurt3 plays and the
		// pose is updated in the air.
		if (isDoubleJump == false && Parachute == false) {
			anim.Play ("Hurt2");
		}

		if (Parachute == true) {
			anim.Play ("Hurt3");
		}

		if (Parachute == true) {
			StopMovingAir ();
		}

		Hurt = true;
	}

	public void HurtingQe(){
		// Clearing Hurt lets the walk, idle and shoot animations play again.
		Hurt = false;

		if (Parachute == true) {
			StopMovingAir ();
		}

	}

	////////////////////Active Weapon
	public void ShowWEapon(int xx){
		// Hides weapon slots 1 to 8, then shows only the selected one.
		for (int i = 1; i <= 8; i++) {
			Weapona [i].SetActive (false);
		}
		Weapona [xx].SetActive (true);
	}
}
