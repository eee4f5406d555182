/*
 * Runs a 2D tank that finds a target, turns its turrets toward it, works out a ballistic launch
 * speed and fires timed bursts, while also driving, jumping and keeping its body level with the
 * ground. Start launches separate looping coroutines: one main-cannon brain picked by AiType (AI1
 * or AI2), plus optional loops for the two secondary guns (AI3 and AI4). Each brain follows the
 * same path: FindClosestEnemy picks a target, the target's offset selects an entry of the AngleR
 * table, CheckTrueAngles corrects the turret rotation, LaunchSpeed computes the shot speed, and a
 * shootGun call starts a repeating fire coroutine that is later stopped by the matching EndFire
 * call. Movement requests only set the shared speed field, and Update applies it to the
 * Rigidbody2D on every frame. The flags Alive, Hurt, onGround, onJumping, onMove and Tempora are
 * shared by all of these methods and decide which animations play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The same GameObject needs an Animator, a Rigidbody2D and an AudioSource, and the scene needs a
/// main camera, because Awake and Start fetch all of these without checking for them.
/// </summary>
public class AiTankEnemy : MonoBehaviour
{
    /// <summary>
    /// While set, AI1 drives the tank left until its x drops below RetreatToLeftx and only then
    /// clears the flag and resumes aiming and firing.
    /// </summary>
    public bool RetreatToLeft;
    public float RetreatToLeftx;
    /// <summary>
    /// When set, FindClosestEnemy ignores every candidate whose x is greater than this tank's x, so
    /// only targets on the left can be chosen.
    /// </summary>
    public bool JustLeft;

    /// <summary>
    /// Copied to the enabled state of each bullet's Destructible2D impact component at spawn, so
    /// only shots from a tank with this set damage destructible terrain.
    /// </summary>
    public bool DestructBuild;
    public GameObject GunSounds;
    private AudioSource GunAudio;

    /// <summary>
    /// Makes FindClosestEnemy pick a random candidate within the aim distance instead of always
    /// returning the nearest one.
    /// </summary>
    public bool randomAiming;
    public GameObject DustLeft;
    public GameObject DustRight;
    public GameObject DustBase;
    public GameObject EmptyDust;
    private GameObject goPrefab;

    /// <summary>
    /// Index 1 is played for main-cannon shots and index 2 for both secondary guns.
    /// </summary>
    public AudioClip[] GunSoundsId = new AudioClip[10];

    public AudioClip booob;
    public AudioClip booom;


    /// <summary>
    /// Indexed by SideBullet: 1 searches for objects tagged "Enemy" and 2 for objects tagged
    /// "Player". Index 0 is never filled.
    /// </summary>
    string[] TagFind = new string[3];

    /// <summary>
    /// Start reads an Animator from each of the 18 slots, so every slot must be assigned.
    /// ExplodeTank then plays these animators by index.
    /// </summary>
    public GameObject[] Explode = new GameObject[18];
    Animator[] ExplodeAnim = new Animator[18];
    /// <summary>
    /// 1 starts the AI1 brain and 2 starts the AI2 brain. Any other value starts neither, leaving
    /// only the secondary-gun loops running.
    /// </summary>
    public int AiType = 1;

    /// <summary>
    /// Seconds between shots of the first secondary gun while its burst runs. Automatic2 does the
    /// same for the second secondary gun.
    /// </summary>
    public float Automatic = 0.2f;
    public float Automatic2 = 0.5f;
    /// <summary>
    /// Seconds between main-cannon shots within one burst. With TimeGun at 1 and this at 0.4, a
    /// burst fires at about 0, 0.4 and 0.8 seconds, so three shots.
    /// </summary>
    public float CannonAutomatic = 0.4f;

    /// <summary>
    /// Once true, AI2 keeps chasing and engaging even when the target is farther than
    /// activatedDistance. It is latched on when Onsight is set.
    /// </summary>
    public bool ActivatedAttack;
    /// <summary>
    /// Horizontal range at which AI2 starts to engage. activatedGun is the range inside which AI2
    /// stops walking toward the target.
    /// </summary>
    public float activatedDistance = 10f;
    public float activatedGun = 5f;
    /// <summary>
    /// Range passed to FindClosestEnemy for the main cannon. The brains also refuse to fire when
    /// the horizontal distance exceeds it.
    /// </summary>
    public float AimingDistance = 10f;
    public bool Onsight;

    public bool SubMachineGun = true;
    public GameObject WheelObj;

    /// <summary>
    /// Turret angles in degrees, indexed by the band-selection logic in the AI coroutines. Awake
    /// fills slots 0 to 16, and the brains only ever index within that range.
    /// </summary>
    float[] AngleR = new float[20];
    /// <summary>
    /// TimeGun is how long a main-cannon burst runs before EndFire. LoadGun is the pause after it
    /// before the next decision; the Sub fields do the same for the secondary guns.
    /// </summary>
    public float TimeGun = 1;
    public float LoadGun = 1;
    /// <summary>
    /// When set, each decision cycle picks the default angle index at random from 3 to 6 (25, 45,
    /// 55 or 65 degrees) instead of the fixed index 4 (45 degrees).
    /// </summary>
    public bool randomAngle;
    public float TimeGunSub = 1;
    public float LoadGunSub = 1;
    public float TimeGunSub2 = 1;
    public float LoadGunSub2 = 1;
    /// <summary>
    /// When true, AI2 fires only once the target is closer than activatedGun. When false, it fires
    /// whenever the target is within AimingDistance.
    /// </summary>
    public bool activatedGunf;
    public float activatedSub = 5f;
    public float activatedSub2 = 5f;
    public bool SubMachineGun2;
    public bool isTriden1;
    public bool isTriden2;
    /// <summary>
    /// Speed offset added to and subtracted from the centre bullet's speed for the two extra
    /// bullets of a three-shot volley. TridenGap2 does the same for the second secondary gun.
    /// </summary>
    public float TridenGap1 = 1.5f;
    public float TridenGap2 = 1.5f;
    /// <summary>
    /// Delay in AI2 between stopping, aiming and actually firing.
    /// </summary>
    public float StopAndGun = 1f;
    /// <summary>
    /// Turns off the downward raycast in FixedUpdate that tilts the body to match the slope.
    /// </summary>
    public bool IgnoreRay;
    public bool Alive = true;
    /// <summary>
    /// Team index: it picks the tag list entry used for targeting and the scale set in Awake, and
    /// it is copied onto every bullet so the bullet knows which side fired it.
    /// </summary>
    public int SideBullet = 1;
    public bool facingRight;
    private Transform cameraTransform;
    /// <summary>
    /// Latch that keeps StopMoving and StopMovingAir from replaying the Idle animation on every
    /// call. Walking, shooting and jumping clear it, and the idle play sets it.
    /// </summary>
    public bool Tempora;
    private bool Hurt;
    /// <summary>
    /// Stats copied onto every main-cannon bullet. The ...2 set below goes onto every secondary-gun
    /// bullet instead.
    /// </summary>
    public int PlayerAtk;
    public int PlayerDmg;
    public int PlayerLuck;
    public int PlayerCrit;
    public int PlayerAtk2;
    public int PlayerDmg2;
    public int PlayerLuck2;
    public int PlayerCrit2;
    public GameObject PanelName;
    /// <summary>
    /// Handles of the running burst coroutines for the main, first secondary and second secondary
    /// gun. shootGun-style methods set them, and the EndFire-style methods stop them.
    /// </summary>
    private IEnumerator TimeIE;
    private IEnumerator TimeIE2;
    private IEnumerator TimeIE3;
    /// <summary>
    /// Signed launch speed shared by all three shot coroutines. Each one writes it after its own
    /// yield and uses it before its next yield, so the values never interleave.
    /// </summary>
    float length;
    float Anglexx;
    float ShootAngle;
    public GameObject FirePosition;
    public GameObject FirePosition2;
    public GameObject FirePosition3;
    public float jumpSpeedY;
    /// <summary>
    /// Prefab slots for projectiles. The main cannon spawns Bullet[GunId], with GunId set to 1 in
    /// Start, and both secondary guns spawn Bullet[2].
    /// </summary>
    public GameObject[] Bullet = new GameObject[8];
    public GameObject BallAngle;
    private GameObject Nuzzle;
    private float currentAngle;
    float PowerBullet = 0.75f;
    public GameObject TurretAngle;
    public GameObject TurretAngle2;
    public GameObject TurretAngle3;
    float TurretSpeed = 7f;
    private Transform firePos;
    private Transform firePos2;
    private Transform firePos3;
    private float myAngle;
    private float dirX;
    private float dirY;
    public float speedX = 1f;
    float speedXonAir = 0.5f;
    private float rotateAngle;
    private Rigidbody2D rb;
    private bool isShooting;
    private bool isReload;
    private bool onGround;
    private bool onJumping;
    private bool onMove;
    private bool onSwitch;
    bool isShooting2;
    bool isShooting3;
    /// <summary>
    /// Horizontal velocity requested by the Walk and Stop methods. MovePlayer writes it into the
    /// Rigidbody2D on every frame, so a walk continues until something sets it back to 0.
    /// </summary>
    private float speed;
    private Animator anim;
    private Animator wheelAnim;
    private float myBodyAngle;
    private AudioSource Audio;
    public GameObject Muzzle;
    private float ShotAngle;
    private int GunId;

    /// <summary>
    /// Normalises the body scale for the team while keeping its facing sign: SideBullet 1 becomes
    /// ±0.7 and SideBullet 2 becomes ±0.9. A scale x of exactly 0 is left as it is.
    /// </summary>
    void Awake()
    {
        if (SideBullet == 1)
        {
            if (transform.localScale.x < 0)
            {
                transform.localScale = new Vector3(-0.7f, 0.7f, 0.7f);
            }
            if (transform.localScale.x > 0)
            {
                transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            }
        }

        if (SideBullet == 2)
        {
            if (transform.localScale.x < 0)
            {
                transform.localScale = new Vector3(-0.9f, 0.9f, 0.9f);
            }
            if (transform.localScale.x > 0)
            {
                transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
        }
        // GunSounds must be assigned and carry an AudioSource, because every shot plays through
        // it.
        GunAudio = GunSounds.GetComponent<AudioSource>();
        TagFind[1] = "Enemy";
        TagFind[2] = "Player";
        Audio = GetComponent<AudioSource>();
        // Positive values tilt the turret up and negative values tilt it down. Slots 0 to 4 cover
        // a fan from -45 to 45 degrees, 5 to 12 cover steep upward shots, and 13 to 16 cover steep
        // downward shots.
        AngleR[0] = -45;
        AngleR[1] = -25;
        AngleR[2] = 0;
        AngleR[3] = 25;
        AngleR[4] = 45;
        AngleR[5] = 55;
        AngleR[6] = 65;
        AngleR[7] = 75;
        AngleR[8] = 85;
        AngleR[9] = 87;
        AngleR[10] = 87;
        AngleR[11] = 89;
        AngleR[12] = 90;
        AngleR[13] = -65;
        AngleR[14] = -75;
        AngleR[15] = -85;
        AngleR[16] = -89;
        cameraTransform = Camera.main.transform;
    }

    /// <summary>
    /// Caches the fire points and animators, then starts the brains. The brains wait or run on
    /// their own from here, so everything they read must be ready before the StartCoroutine calls.
    /// </summary>
    void Start()
    {
        firePos = FirePosition.transform;
        firePos2 = FirePosition2.transform;
        // FirePosition3 is read only when the second secondary gun is enabled, so it may stay
        // empty otherwise.
        if (SubMachineGun2)
        {
            firePos3 = FirePosition3.transform;
        }

        GunId = 1;

        onMove = false;
        onJumping = false;
        onGround = false;
        isShooting = false;
        isReload = false;
        anim = GetComponent<Animator>();
        for (int i = 0; i < 18; i++)
        {
            ExplodeAnim[i] = Explode[i].GetComponent<Animator>();
        }
        rb = GetComponent<Rigidbody2D>();
        wheelAnim = WheelObj.GetComponent<Animator>();
        // The secondary-gun loops run alongside the main brain and share the same movement and
        // animation state.
        if (SubMachineGun)
        {
            StartCoroutine(AI3());
        }
        if (SubMachineGun2)
        {
            StartCoroutine(AI4());
        }
        if (AiType == 1)
        {
            StartCoroutine(AI1());
        }
        else if (AiType == 2)
        {
            StartCoroutine(AI2());
        }
    }

    /// <summary>
    /// Applies the requested speed every frame, because the brains only change the speed field
    /// between their waits.
    /// </summary>
    void Update()
    {
        MovePlayer(speed);
    }

    /// <summary>
    /// Keeps the name panel mirrored to the body's facing, then levels the body to the ground
    /// beneath it.
    /// </summary>
    void FixedUpdate()
    {
        // Setting the panel's x scale to the same sign as the body each step keeps the two in step
        // after every flip.
        if (transform.localScale.x < 0f)
        {
            facingRight = false;
            Vector3 Scale = PanelName.transform.localScale;
            Scale.x = -Mathf.Abs(Scale.x);
            PanelName.transform.localScale = Scale;

            if (transform.localEulerAngles.z != 0)
            {
                PanelName.transform.localRotation = Quaternion.Euler(0f, 0f, transform.localEulerAngles.z);
            }
        }
        if (transform.localScale.x > 0f)
        {
            facingRight = true;
            Vector3 Scale = PanelName.transform.localScale;
            Scale.x = Mathf.Abs(Scale.x);
            PanelName.transform.localScale = Scale;
            if (transform.localEulerAngles.z != 0)
            {
                PanelName.transform.localRotation = Quaternion.Euler(0f, 0f, -Mathf.Abs(transform.localEulerAngles.z));
            }
        }
        // The slope is sampled only while the tank is grounded, so the body keeps its tilt during
        // a jump.
        if (!IgnoreRay && onGround)
        {
            float angle, finalAngle;
            RaycastHit2D[] hits = new RaycastHit2D[2];
            // The hit buffer holds two results, and only the second hit is used, so the first
            // surface the ray meets straight below the pivot is skipped.
            int hitNumber = Physics2D.RaycastNonAlloc(transform.position, -Vector2.up, hits);
            if (hitNumber > 1)
            {
                // Atan2(normal.x, normal.y) gives the ground's tilt from vertical. The two
                // branches below amount to finalAngle = -angle, so a normal of (0.5, 0.866) gives
                // angle 30 and a body rotation of -30 degrees.
                angle = Mathf.Atan2(hits[1].normal.x, hits[1].normal.y) * Mathf.Rad2Deg;
                finalAngle = -Mathf.Abs(angle);
                if (angle < 0)
                {
                    finalAngle = Mathf.Abs(angle);
                }

                // This sets the whole rotation, so anything else that rotates the body is
                // overwritten on every grounded physics step.
                transform.rotation = Quaternion.Euler(0, 0, finalAngle);
            }
            
        }
        
    }

    /// <summary>
    /// Spawns one main-cannon shot and a muzzle flash at the cannon's fire point, aimed along the
    /// turret's current world angle, at the given speed.
    /// </summary>
    IEnumerator shootBullet(float velocityFinal)
    {
        GunAudio.PlayOneShot(GunSoundsId[1]);
        // The Shot animation plays only when standing still on the ground. In the air, only the
        // idle latch is cleared.
        if (!onMove && !onJumping && Alive && !Hurt)
        {
            anim.Play("Shot");
            wheelAnim.Play("IdleWheel");
            Tempora = false;
        }

        if (onJumping && Alive && !Hurt)
        {
            Tempora = false;
        }

        // The tiny wait pushes the spawn to a later frame, so the turret rotation set by the brain
        // in this frame is already in place when it is read.
        yield return new WaitForSeconds(0.0001f);
        Vector3 PositionMissille = firePos.position;
        // The angle is rounded to whole degrees and stored in shared fields that the secondary-gun
        // shots also write.
        ShootAngle = Mathf.Round(TurretAngle.transform.eulerAngles.z);
        ShotAngle = ShootAngle;
        Nuzzle = Instantiate(Muzzle, PositionMissille, Quaternion.identity);

        Nuzzle.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
        // A Rigidbody2D is added at runtime before the impulse below is applied, and the bullet is
        // turned to the firing angle.
        GameObject arrow = Instantiate(Bullet[GunId], PositionMissille, Quaternion.identity);
        arrow.AddComponent<Rigidbody2D>();
        arrow.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
        if (facingRight == true)
        {
            length = Mathf.Abs(velocityFinal);
        }
        // Facing left makes the speed negative and mirrors the bullet and the flash, so the shot
        // leaves from the flipped side.
        if (facingRight == false)
        {
            length = -Mathf.Abs(velocityFinal);
            arrow.transform.localScale = new Vector3(-arrow.transform.localScale.x, arrow.transform.localScale.y, arrow.transform.localScale.z);
            Nuzzle.transform.localScale = new Vector3(-Nuzzle.transform.localScale.x, Nuzzle.transform.localScale.y, Nuzzle.transform.localScale.z);
        }


        // Rotates the vector (length, 0) by ShotAngle around z. For a speed of 8 at 30 degrees
        // facing right, the impulse is about (6.93, 4). With ForceMode2D.Impulse, the velocity
        // gained is the impulse divided by the bullet's mass.
        arrow.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length, 0, 0), ForceMode2D.Impulse);
        if (!DestructBuild)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
        }
        if (DestructBuild)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
        }


        // The prefab must carry a BulletController. Marking it live and copying the team and stats
        // is what lets the bullet act on what it hits.
        BulletController bulletControl = arrow.GetComponent<BulletController>();
        bulletControl.LiveBullet = true;
        bulletControl.SideBullet = SideBullet;
        bulletControl.PlayerAtk = PlayerAtk;
        bulletControl.PlayerDmg = PlayerDmg;
        bulletControl.PlayerLuck = PlayerLuck;
        bulletControl.PlayerCrit = PlayerCrit;

    }

    /// <summary>
    /// Points the main turret at myAngle.
    /// </summary>
    void Rotate()
    {
        Anglexx = myAngle;
        TurretAngle.transform.localRotation = Quaternion.Euler(0, 0, Anglexx);
    }

    /// <summary>
    /// Any contact with an object tagged GROUND, UDS or DS counts as landing. It re-enables jumping
    /// and the slope raycast in FixedUpdate.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "GROUND" || other.gameObject.tag == "UDS" || other.gameObject.tag == "DS")
        {
            onGround = true;
            onJumping = false;
        }
    }

    public void Jump()
    {
        JumpCode();
    }

    /// <summary>
    /// Jumps only when grounded, alive and not hurt. It clears onGround at once, so a second call
    /// before landing does nothing.
    /// </summary>
    private void JumpCode()
    {
        if (onGround == true && Alive && !Hurt)
        {
            Debug.Log("ss");
            onGround = false;
            onJumping = true;
            // Uses the default ForceMode2D.Force, so the lift comes from one step of force, and
            // the current x velocity is also fed in as a sideways push.
            rb.AddForce(new Vector2(rb.velocity.x, jumpSpeedY));
            anim.Play("OnJump");
            Tempora = false;
        }
    }

    /// <summary>
    /// Fires one main-cannon shot straight away and then one every CannonAutomatic seconds.
    /// CurrentTime is never changed, so only EndFire or a restart through shootGun ends the loop.
    /// Each shot runs as its own coroutine and is not stopped with this one.
    /// </summary>
    IEnumerator TimerRoutine(float velocityFinal)
    {
        // isShooting stays true until EndFire, and MovePlayer and StopMoving use it to keep the
        // walk and idle animations from replacing the shooting pose.
        isShooting = true;
        int CurrentTime = 0;
        while (CurrentTime < 1)
        {
            StartCoroutine(shootBullet(velocityFinal));
            yield return new WaitForSeconds(CannonAutomatic);
        }
    }

    IEnumerator SubTimerRoutine(float velocityFinal)
    {
        isShooting2 = true;
        int CurrentTime = 0;
        while (CurrentTime < 1)
        {
            StartCoroutine(SubshootBullet(velocityFinal));
            yield return new WaitForSeconds(Automatic);
        }
    }

    IEnumerator SubTimerRoutine2(float velocityFinal)
    {
        isShooting3 = true;
        int CurrentTime = 0;
        while (CurrentTime < 1)
        {
            StartCoroutine(SubshootBullet2(velocityFinal));
            yield return new WaitForSeconds(Automatic2);
        }
    }

    /// <summary>
    /// Must follow a shootGun call, because TimeIE is only assigned there. The brains guard this by
    /// calling it only while isShooting is true.
    /// </summary>
    public void EndFire()
    {
        isShooting = false;
        StopCoroutine(TimeIE);
    }

    public void SubEndFire()
    {
        isShooting2 = false;
        StopCoroutine(TimeIE2);
    }

    public void SubEndFire2()
    {
        isShooting3 = false;
        StopCoroutine(TimeIE3);
    }

    /// <summary>
    /// Restarts the main-cannon burst with a new speed. Any burst still running is stopped first,
    /// so only one main-cannon burst is ever active.
    /// </summary>
    public void shootGun(float velocityFinal)
    {
        if (isShooting)
        {
            StopCoroutine(TimeIE);
        }
        TimeIE = TimerRoutine(velocityFinal);
        StartCoroutine(TimeIE);
    }

    public void SubshootGun(float velocityFinal)
    {
        if (isShooting2)
        {
            StopCoroutine(TimeIE2);
        }
        TimeIE2 = SubTimerRoutine(velocityFinal);
        StartCoroutine(TimeIE2);
    }

    public void SubshootGun2(float velocityFinal)
    {
        if (isShooting3)
        {
            StopCoroutine(TimeIE3);
        }
        TimeIE3 = SubTimerRoutine2(velocityFinal);
        StartCoroutine(TimeIE3);
    }



    /// <summary>
    /// Sets the requested speed to +speedX and flips the body to face right if needed. MovePlayer
    /// then drives it every frame until StopMoving.
    /// </summary>
    public void WalkRight()
    {
        onMove = true;
        speed = speedX * Mathf.Abs(dirX);
        // This assignment replaces the dirX-scaled value on the line above, so the speed is always
        // exactly speedX.
        speed = speedX;
        if (facingRight == false)
        {
            facingRight = true;
            Vector3 Scale = transform.localScale;
            Scale.x = Mathf.Abs(Scale.x);
            transform.localScale = Scale;
        }
    }

    /// <summary>
    /// Mirror of WalkRight: the speed becomes -speedX, and the body scale x is made negative to
    /// face left.
    /// </summary>
    public void WalkLeft()
    {
        Debug.Log("WalkLeftt");
        onMove = true;
        speed = -(speedX * Mathf.Abs(dirX));
        speed = -speedX;
        if (facingRight == true)
        {
            facingRight = false;
            Vector3 Scale = transform.localScale;
            Scale.x = -Mathf.Abs(Scale.x);
            transform.localScale = Scale;
        }
    }



    /// <summary>
    /// Halts horizontal motion on the next Update. The Idle pose is played only once per idle
    /// period, thanks to the Tempora latch, and only when grounded, not shooting, alive and unhurt.
    /// </summary>
    public void StopMoving()
    {
        speed = 0;
        onMove = false;
        if (onGround && !isShooting && !onSwitch && !Tempora && Alive && !Hurt)
        {
            anim.Play("Idle");
            wheelAnim.Play("IdleWheel");
            Tempora = true;
        }
    }

    /// <summary>
    /// Airborne variant: it only plays Idle under the same conditions and leaves speed and onMove
    /// unchanged.
    /// </summary>
    public void StopMovingAir()
    {
        if (!onGround && !isShooting && !onSwitch && !Tempora && Alive && !Hurt)
        {
            anim.Play("Idle");
            Tempora = true;
        }
    }

    /// <summary>
    /// Plays the driving animations and spawns dust while there is a nonzero speed, then always
    /// writes the speed into the body's velocity while keeping the vertical velocity.
    /// </summary>
    private void MovePlayer(float playerSpeed)
    {
        Debug.Log("walk" + playerSpeed);
        if (playerSpeed < 0 || playerSpeed > 0)
        {
            // While a burst is firing and no walk was requested, the driving animations are
            // skipped so the Shot pose stays.
            if (!isShooting || onMove)
            {
                if (Alive && !Hurt && onGround)
                {
                    if (!isShooting)
                    {
                        anim.Play("Walk");
                        wheelAnim.Play("Wheel");
                        Tempora = false;
                    }
                    // When driving and shooting together, only the wheels switch to the driving
                    // animation, and the body keeps its shooting pose.
                    if (isShooting)
                    {
                        wheelAnim.Play("Wheel");
                        Tempora = false;
                    }
                    // DustBase acts as a throttle: an EmptyDust child is parented under it, and no
                    // new dust spawns until that child is gone.
                    if (DustBase.transform.childCount == 0)
                    {
                        GameObject TempEmptyDust = Instantiate(EmptyDust, new Vector3(0f, 0f, 0f), transform.rotation);
                        TempEmptyDust.transform.SetParent(DustBase.transform, false);

                        // The dust prefab is chosen by facing and spawned unparented at DustBase's
                        // world position.
                        if (facingRight)
                        {
                            goPrefab = DustRight;
                        }
                        else
                        {
                            goPrefab = DustLeft;
                        }
                        Instantiate(goPrefab, DustBase.transform.position, Quaternion.identity);

                    }
                }
            }
        }
        // Reads the speed field rather than the parameter. Both hold the same value, because
        // Update passes speed in.
        rb.velocity = new Vector3(speed, rb.velocity.y, 0);
    }

    /// <summary>
    /// Lets outside code clear the idle latch so the next StopMoving plays Idle again.
    /// </summary>
    public void TemporaShrimp()
    {
        Tempora = false;
    }


    /// <summary>
    /// Marks the tank dead and zeroes myAngle. Every brain and shot check reads Alive, so aiming,
    /// moving and animation changes stop.
    /// </summary>
    public void StillAlive()
    {
        myAngle = 0f;
        Alive = false;
    }

    /// <summary>
    /// While Hurt is set, jumping, firing animations and movement animations are all blocked.
    /// </summary>
    public void Hurting()
    {
        Hurt = true;
    }

    /// <summary>
    /// Ends the hurt state and stops the tank, which also plays Idle if the latch allows it.
    /// </summary>
    public void HurtingQe()
    {
        Hurt = false;
        StopMoving();
    }

    /// <summary>
    /// Main-cannon brain for AiType 1: after a 2-second start delay, it repeats a cycle of retreat
    /// or aim, fire, stop and reload, and never moves toward the target.
    /// </summary>
    IEnumerator AI1()
    {

        int RandInt = 4;
        float UpperNeatY = 2f;
        float UnderNeatY = 3f;
        float ShootAnglefinal = 0f;
        float aimAngle = 0f;
        float ShootAnglez = 0f;
        float xdistance = 0;
        float ydistance = 0;
        yield return new WaitForSeconds(2f);
        int CurrentTime = 0;
        int AngleNumber = 0;
        while (CurrentTime < 1)
        {

            // While retreating, the aiming block below is skipped, and the loop re-checks the
            // position every LoadGun seconds. At exactly x equal to RetreatToLeftx, neither branch
            // runs.
            if (RetreatToLeft)
            {
                if (RetreatToLeftx < transform.position.x)
                {
                    Debug.Log("Walk");
                    WalkLeft();
                }
                if (RetreatToLeftx > transform.position.x )
                {
                    Debug.Log("Walk");
                    RetreatToLeft = false;
                    StopMoving();
                }

            }
            
            if (!RetreatToLeft)
            {

                // The default angle index applies whenever the target is not far enough above or
                // below to fall into one of the bands checked below.
                if (randomAngle)
                {
                    RandInt = UnityEngine.Random.Range(3, 7);
                }
                AngleNumber = RandInt;
                if (Alive)
                {
                    // The nearest valid target, or a random one when randomAiming is set. It can
                    // be farther than AimingDistance, and that is checked again before firing.
                    GameObject AngDir = FindClosestEnemy(AimingDistance);
                    if (AngDir != null)
                    {


                        // Faces the target first so the fire point and the facing-based
                        // corrections below match the shot's direction.
                        if (AngDir.transform.position.x < transform.position.x && facingRight)
                        {
                            smoothLeft();
                        }
                        if (AngDir.transform.position.x > transform.position.x && !facingRight)
                        {
                            smoothRight();
                        }

                        // The band tests use absolute offsets: below the tank needs more than 3
                        // units of height gap, above needs more than 2. A target 2.5 units across
                        // and 4 units below gives index 2 (0 degrees), and 1.5 across and 3 above
                        // gives index 7 (75 degrees).
                        xdistance = Mathf.Abs(AngDir.transform.position.x - transform.position.x);
                        ydistance = Mathf.Abs(AngDir.transform.position.y - transform.position.y);
                        if (xdistance > 0f && xdistance <= 0.3 && ydistance > UnderNeatY)
                        {
                            if (transform.position.y > AngDir.transform.position.y)
                            {
                                AngleNumber = 16;
                            }
                        }
                        if (xdistance > 0.3 && xdistance <= 0.6 && ydistance > UnderNeatY)
                        {
                            if (transform.position.y > AngDir.transform.position.y)
                            {
                                AngleNumber = 15;
                            }
                        }
                        if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                        {
                            if (transform.position.y > AngDir.transform.position.y)
                            {
                                AngleNumber = 14;
                            }
                        }
                        if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                        {
                            if (transform.position.y > AngDir.transform.position.y)
                            {
                                AngleNumber = 13;
                            }
                        }
                        if (xdistance > 0.8 && xdistance <= 1f && ydistance > UnderNeatY)
                        {
                            if (transform.position.y > AngDir.transform.position.y)
                            {
                                AngleNumber = 0;
                            }
                        }
                        if (xdistance > 1f && xdistance <= 2f && ydistance > UnderNeatY)
                        {
                            if (transform.position.y > AngDir.transform.position.y)
                            {
                                AngleNumber = 1;
                            }
                        }
                        if (xdistance > 2f && xdistance <= 3f && ydistance > UnderNeatY)
                        {
                            if (transform.position.y > AngDir.transform.position.y)
                            {
                                AngleNumber = 2;
                            }
                        }
                        if (xdistance > 3f && xdistance <= 4f && ydistance > UnderNeatY)
                        {
                            if (transform.position.y > AngDir.transform.position.y)
                            {
                                AngleNumber = 3;
                            }
                        }
                        // Upward bands run from 55 degrees at 3 to 4 units across to 90 degrees at
                        // 0.1 units or less. The closer the target, the steeper the shot.
                        if (xdistance > 3f && xdistance <= 4f && ydistance > UpperNeatY)
                        {
                            if (transform.position.y < AngDir.transform.position.y)
                            {
                                AngleNumber = 5;
                            }
                        }
                        if (xdistance > 2f && xdistance <= 3f && ydistance > UpperNeatY)
                        {
                            if (transform.position.y < AngDir.transform.position.y)
                            {
                                AngleNumber = 6;
                            }
                        }
                        if (xdistance > 1f && xdistance <= 2f && ydistance > UpperNeatY)
                        {
                            if (transform.position.y < AngDir.transform.position.y)
                            {
                                AngleNumber = 7;
                            }
                        }
                        if (xdistance > 0.7 && xdistance <= 1f && ydistance > UpperNeatY)
                        {
                            if (transform.position.y < AngDir.transform.position.y)
                            {
                                AngleNumber = 8;
                            }
                        }
                        if (xdistance > 0.4 && xdistance <= 0.7 && ydistance > UpperNeatY)
                        {

                            if (transform.position.y < AngDir.transform.position.y)
                            {
                                AngleNumber = 9;
                            }
                        }
                        if (xdistance > 0.2 && xdistance <= 0.4 && ydistance > UpperNeatY)
                        {
                            if (transform.position.y < AngDir.transform.position.y)
                            {
                                AngleNumber = 10;
                            }
                        }
                        if (xdistance > 0.1 && xdistance <= 0.2 && ydistance > UpperNeatY)
                        {
                            if (transform.position.y < AngDir.transform.position.y)
                            {
                                AngleNumber = 11;
                            }
                        }
                        if (xdistance > 0f && xdistance <= 0.1 && ydistance > UpperNeatY)
                        {
                            if (transform.position.y < AngDir.transform.position.y)
                            {
                                AngleNumber = 12;
                            }
                        }

                    }
                    // The turret is set twice. The first pass only reads the world angle that the
                    // aim produces, and the second applies the corrected value from
                    // CheckTrueAngles.
                    aimAngle = AngleR[AngleNumber];
                    TurretAngle.transform.localRotation = Quaternion.Euler(0, 0, aimAngle);
                    ShootAnglez = Mathf.Round(TurretAngle.transform.eulerAngles.z);
                    ShootAnglefinal = CheckTrueAngles(ShootAnglez, aimAngle);
                    TurretAngle.transform.localRotation = Quaternion.Euler(0, 0, ShootAnglefinal);
                    if (AngDir != null)
                    {
                        // Measured from the fire point rather than the body. yOffset is positive
                        // when the target is below the muzzle, and distance is the horizontal gap
                        // only.
                        Vector2 p1 = new Vector2(FirePosition.transform.position.x, FirePosition.transform.position.y);
                        Vector2 p2 = new Vector2(AngDir.transform.position.x, AngDir.transform.position.y);

                        //The vector between points 1 and 2   
                        Vector2 direction = p2 - p1;

                        //Y component vector to countered by projectile velocity, removed from direction and calculated seperately  
                        float yOffset = -direction.y;

                        //Grab horizontal direction vector by making Y equal 0     
                        direction = ProjectVectorOnPlane(Vector2.up, direction);

                        //Get magnitude of horizontal direction to determine distance, acts as X distance in calculation        
                        float distance = direction.magnitude;

                        //Treating gravity as a positive variable here   
                        float gravity = Physics.gravity.magnitude;

                        //Acquire the velocity required to shoot the projectile at the target based on the constants.       
                        float launchSpeed = LaunchSpeed(distance, yOffset, gravity, aimAngle * Mathf.Deg2Rad);
                        // A negative value under the square root makes LaunchSpeed NaN, and NaN >
                        // 0 is false, so an unreachable target is never fired at. A zero
                        // horizontal gap gives 0 and is skipped too.
                        if (launchSpeed > 0f && distance <= AimingDistance)
                        {
                            shootGun(launchSpeed);
                        }
                    }
                    else if (AngDir == null)
                    {
                        StopMoving();
                    }
                }
                // The burst runs for TimeGun seconds with the speed worked out once above, so a
                // target that moves in the meantime is not tracked.
                yield return new WaitForSeconds(TimeGun);
                if (isShooting)
                {
                    EndFire();
                    StopMoving();
                }
            }
            // Also paces the retreat loop, because this wait runs in both branches.
            yield return new WaitForSeconds(LoadGun);
        }
    }

    /// <summary>
    /// Main-cannon brain for AiType 2: it chases the target until within activatedGun, then stops,
    /// aims, waits StopAndGun, fires a burst, and reloads, with a 1-second pause after every pass.
    /// </summary>
    IEnumerator AI2()
    {
        float xdistance = 0;
        float ydistance = 0;
        int RandInt = 4;
        int CurrentTime = 0;
        int AngleNumber = 0;
        float UpperNeatY = 2f;
        float UnderNeatY = 3f;
        float ShootAnglefinal = 0f;
        float aimAngle = 0f;
        float ShootAnglez = 0f;
        while (CurrentTime < 2)
        {
            if (randomAngle)
            {
                RandInt = UnityEngine.Random.Range(3, 7);
            }
            AngleNumber = RandInt;
            if (Alive)
            {
                GameObject camPlayer = FindClosestEnemy(AimingDistance);
                if (camPlayer != null)
                {
                    xdistance = Mathf.Abs(camPlayer.transform.position.x - transform.position.x);
                    ydistance = Mathf.Abs(camPlayer.transform.position.y - transform.position.y);

                    // A target is engaged when it is within activatedDistance horizontally, or
                    // whenever an earlier pass has latched ActivatedAttack.
                    if (xdistance <= activatedDistance || ActivatedAttack)
                    {
                        if (Onsight)
                        {
                            ActivatedAttack = true;
                        }
                        // Walks toward a target farther than activatedGun. Update keeps the tank
                        // moving through the waits below until StopMoving is called.
                        if (camPlayer.transform.position.x < transform.position.x && xdistance > activatedGun)
                        {
                            WalkLeft();
                            Debug.Log(">>>>>>>>>>>>>Speed" + speed);
                        }
                        if (camPlayer.transform.position.x > transform.position.x && xdistance > activatedGun)
                        {
                            WalkRight();
                        }
                        if (xdistance <= AimingDistance)
                        {
                            // Reads as (close and activatedGunf) or not activatedGunf. With
                            // activatedGunf false, this runs whenever the target is within
                            // AimingDistance, so the walk just started above is cancelled in the
                            // same pass.
                            if (xdistance < activatedGun && activatedGunf || !activatedGunf)
                            {
                                StopMoving();
                                if (camPlayer.transform.position.x < transform.position.x && facingRight)
                                {
                                    smoothLeft();
                                }
                                if (camPlayer.transform.position.x > transform.position.x && !facingRight)
                                {
                                    smoothRight();
                                }
                                // The gaps are measured again after turning, and the same
                                // band-to-angle rules as AI1 are applied.
                                xdistance = Mathf.Abs(camPlayer.transform.position.x - transform.position.x);
                                ydistance = Mathf.Abs(camPlayer.transform.position.y - transform.position.y);
                                if (xdistance > 0f && xdistance <= 0.3 && ydistance > UnderNeatY)
                                {
                                    if (transform.position.y > camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 16;
                                    }
                                }
                                if (xdistance > 0.3 && xdistance <= 0.6 && ydistance > UnderNeatY)
                                {
                                    if (transform.position.y > camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 15;
                                    }
                                }
                                if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                                {
                                    if (transform.position.y > camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 14;
                                    }
                                }
                                if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                                {
                                    if (transform.position.y > camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 13;
                                    }
                                }
                                if (xdistance > 0.8 && xdistance <= 1f && ydistance > UnderNeatY)
                                {
                                    if (transform.position.y > camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 0;
                                    }
                                }
                                if (xdistance > 1f && xdistance <= 2f && ydistance > UnderNeatY)
                                {
                                    if (transform.position.y > camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 1;
                                    }
                                }
                                if (xdistance > 2f && xdistance <= 3f && ydistance > UnderNeatY)
                                {
                                    if (transform.position.y > camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 2;
                                    }
                                }
                                if (xdistance > 3f && xdistance <= 4f && ydistance > UnderNeatY)
                                {
                                    if (transform.position.y > camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 3;
                                    }
                                }
                                if (xdistance > 3f && xdistance <= 4f && ydistance > UpperNeatY)
                                {
                                    if (transform.position.y < camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 5;
                                    }
                                }
                                if (xdistance > 2f && xdistance <= 3f && ydistance > UpperNeatY)
                                {
                                    if (transform.position.y < camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 6;
                                    }
                                }
                                if (xdistance > 1f && xdistance <= 2f && ydistance > UpperNeatY)
                                {
                                    if (transform.position.y < camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 7;
                                    }
                                }
                                if (xdistance > 0.7 && xdistance <= 1f && ydistance > UpperNeatY)
                                {
                                    if (transform.position.y < camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 8;
                                    }
                                }
                                if (xdistance > 0.4 && xdistance <= 0.7 && ydistance > UpperNeatY)
                                {

                                    if (transform.position.y < camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 9;
                                    }
                                }
                                if (xdistance > 0.2 && xdistance <= 0.4 && ydistance > UpperNeatY)
                                {
                                    if (transform.position.y < camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 10;
                                    }
                                }
                                if (xdistance > 0.1 && xdistance <= 0.2 && ydistance > UpperNeatY)
                                {
                                    if (transform.position.y < camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 11;
                                    }
                                }
                                if (xdistance > 0f && xdistance <= 0.1 && ydistance > UpperNeatY)
                                {
                                    if (transform.position.y < camPlayer.transform.position.y)
                                    {
                                        AngleNumber = 12;
                                    }
                                }
                                aimAngle = AngleR[AngleNumber];
                                TurretAngle.transform.localRotation = Quaternion.Euler(0, 0, aimAngle);
                                ShootAnglez = Mathf.Round(TurretAngle.transform.eulerAngles.z);
                                ShootAnglefinal = CheckTrueAngles(ShootAnglez, aimAngle);
                                TurretAngle.transform.localRotation = Quaternion.Euler(0, 0, ShootAnglefinal);
                                Vector2 p1 = new Vector2(FirePosition.transform.position.x, FirePosition.transform.position.y);
                                Vector2 p2 = new Vector2(camPlayer.transform.position.x, camPlayer.transform.position.y);

                                //The vector between points 1 and 2   
                                Vector2 direction = p2 - p1;

                                //Y component vector to countered by projectile velocity, removed from direction and calculated seperately  
                                float yOffset = -direction.y;

                                //Grab horizontal direction vector by making Y equal 0     
                                direction = ProjectVectorOnPlane(Vector2.up, direction);

                                //Get magnitude of horizontal direction to determine distance, acts as X distance in calculation        
                                float distance = direction.magnitude;

                                //Treating gravity as a positive variable here   
                                float gravity = Physics.gravity.magnitude;

                                //Acquire the velocity required to shoot the projectile at the target based on the constants.       
                                float launchSpeed = LaunchSpeed(distance, yOffset, gravity, aimAngle * Mathf.Deg2Rad);
                                if (launchSpeed > 0f && distance <= AimingDistance)
                                {
                                    // The aim and speed were fixed before this wait, so the shot
                                    // goes where the target was when the tank stopped.
                                    yield return new WaitForSeconds(StopAndGun);
                                    shootGun(launchSpeed);

                                }

                                yield return new WaitForSeconds(TimeGun);
                                if (isShooting)
                                {
                                    EndFire();
                                }
                                yield return new WaitForSeconds(LoadGun);
                            }
                        }
                    }
                }
                // Runs when no tagged target qualifies, for example when JustLeft hides every
                // target on the right.
                if (camPlayer == null)
                {
                    StopMoving();
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }
    
    /// <summary>
    /// Returns 2 × aimAngle − tryTr, where tryTr is the turret's world angle when facing right and
    /// |360 − world angle| when facing left. Facing right, an aim of 25 read back as 35 gives 15,
    /// which takes off the extra 10 degrees. An aim of −25 read back as 335 gives −385, the same
    /// rotation as −25.
    /// </summary>
    public float CheckTrueAngles(float ShootAnglez, float aimAngle)
    {
        float asc;
        float tryTr = 0;
        float asc2 = 0;
        if (facingRight)
        {
            tryTr = ShootAnglez;
            asc = aimAngle - tryTr;
            asc2 = aimAngle + asc;
        }
        if (!facingRight)
        {
            // Facing left, a world reading of 335 becomes 25, so an aim of 25 returns 25.
            tryTr = Mathf.Abs(360f - ShootAnglez);
            asc = aimAngle - tryTr;
            asc2 = aimAngle + asc;
        }

        return asc2;
    }

    /*
     *  Use Projectile motion to give player needed speed
     */

    Vector2 GetIntentPower(Vector2 target, float initialAngle)
    {
        float gravity = Physics.gravity.magnitude;

        //player and aim position
        Vector2 aimPosition = new Vector2(transform.position.x, transform.position.y);
        Vector2 playerPosition = new Vector2(target.x, target.y);
        float distance = Vector2.Distance(aimPosition, playerPosition);

        float height = transform.position.y - target.y;
        float angle = initialAngle * Mathf.Deg2Rad;

        //speed calculation
        float distWithGrav = 1 / Mathf.Cos(angle) * Mathf.Sqrt((0.5f * gravity * Mathf.Pow(distance, 2)) / ((distance * Mathf.Tan(angle)) + height));

        Vector2 PowerIntent = new Vector2(distWithGrav * Mathf.Sin(angle), distWithGrav * Mathf.Cos(angle));

        //final angle from world space
        float farAngle = Vector2.Angle(Vector2.right, playerPosition - aimPosition);

        Vector2 ballIntent = Quaternion.AngleAxis(farAngle, Vector2.right) * PowerIntent;

        return ballIntent;
    }

    /// <summary>
    /// Calculates the needed launch speed to hit a target
    /// </summary> 

    float LaunchSpeed(float distance, float yOffset, float gravity, float angle)
    {
        // Projectile formula solved for speed: v = d·√g·√(1/cosθ) / √(2d·sinθ + 2h·cosθ), with h
        // the height of the muzzle above the target. For d = 4, h = 0, θ = 45° and g = 9.81, v ≈
        // 14.9 / 2.378 ≈ 6.26, matching the level-ground range v² sin 2θ / g = 4.
        float V_Speed = (distance * Mathf.Sqrt(gravity) *
        Mathf.Sqrt(1 / Mathf.Cos(angle)))
        /
        Mathf.Sqrt(2 * distance * Mathf.Sin(angle) + 2 * yOffset * Mathf.Cos(angle));
        return V_Speed;
    }

    /// <summary>
    /// Removes the part of the vector along the plane normal. With Vector2.up, (3, 2) becomes (3,
    /// 0), which is how callers get a purely horizontal gap.
    /// </summary>
    public static Vector2 ProjectVectorOnPlane(Vector2 planeNormal, Vector2 vector)
    {
        return vector - Vector2.Dot(vector, planeNormal) * planeNormal;
    }

    /// <summary>
    /// Turns the tank instantly by making the body's x scale negative. smoothRight makes it
    /// positive again.
    /// </summary>
    private void smoothLeft()
    {
        facingRight = false;
        Vector3 Scale = transform.localScale;
        Scale.x = -Mathf.Abs(Scale.x);
        transform.localScale = Scale;
    }

    private void smoothRight()
    {
        facingRight = true;
        Vector3 Scale = transform.localScale;
        Scale.x = Mathf.Abs(Scale.x);
        transform.localScale = Scale;
    }


    /// <summary>
    /// Compares tagged objects by horizontal distance only. It returns the nearest one that passes
    /// the JustLeft filter, or null when there is none. The nearest is not limited by AimDis, so
    /// callers check the range themselves.
    /// </summary>
    public GameObject FindClosestEnemy(float AimDis)
    {
        GameObject[] gos = new GameObject[10];
        int FoundEnemies = 0;
        GameObject[] gos2;
        // The tag comes from the team index, so a SideBullet 1 tank looks for "Enemy" objects and
        // a SideBullet 2 tank looks for "Player" objects.
        gos2 = GameObject.FindGameObjectsWithTag(TagFind[SideBullet]);
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos2)
        {
            bool foresight = true;
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;

            Vector2 p1 = new Vector2(transform.position.x, transform.position.y);
            Vector2 p2 = new Vector2(go.transform.position.x, go.transform.position.y);

            //The vector between points 1 and 2 	
            Vector2 direction = p2 - p1;

            //Y component vector to countered by projectile velocity, removed from direction and calculated seperately
            float yOffset = -direction.y;

            //Grab horizontal direction vector by making Y equal 0		
            direction = ProjectVectorOnPlane(Vector2.up, direction);


            //Get magnitude of horizontal direction to determine distance, acts as X distance in calculation		
            float distance2 = direction.magnitude;

            if (JustLeft)
            {
                if (go.transform.position.x > transform.position.x)
                {
                    foresight = false;
                }
            }

            // In random mode, up to nine candidates within AimDis are stored from slot 1 upward.
            // The check allows adding while the count is 8 or less, which fills slots 1 to 9 of
            // the ten-slot buffer.
            if (randomAiming && foresight)
            {


                if (AimDis >= distance2 && FoundEnemies <= 8)
                {
                    FoundEnemies++;
                    gos[FoundEnemies] = go;

                }
            }

            // Slot 0 always holds the current nearest, so the random pick below can also land on
            // it.
            if (distance2 < distance && foresight)
            {
                closest = go;
                gos[0] = go;
                distance = distance2;
            }
        }

        if (randomAiming)
        {
            if (FoundEnemies > 1)
            {
                // Random.Range with ints excludes the upper bound, so with three candidates the
                // pick is uniform over slots 0 to 3. With one candidate or none, the nearest is
                // returned unchanged.
                int RandEnemy = FoundEnemies + 1;
                int firstEn = UnityEngine.Random.Range(0, RandEnemy);
                closest = gos[firstEn];
            }
        }
        return closest;
    }

    /// <summary>
    /// Spawns a shot from the first secondary gun at firePos2, using TurretAngle2's angle,
    /// Bullet[2] and the secondary stats. With isTriden1 set, it fires three bullets along the same
    /// line at different speeds.
    /// </summary>
    IEnumerator SubshootBullet(float velocityFinal)
    {
        GunAudio.PlayOneShot(GunSoundsId[2]);
        GameObject arrow2 = null;
        GameObject arrow3 = null;

        // Unlike the main cannon, this gun never plays the body's Shot animation. It only idles
        // the wheels when standing.
        if (!onMove && !onJumping && Alive && !Hurt)
        {
            wheelAnim.Play("IdleWheel");
            Tempora = false;
        }

        if (onJumping && Alive && !Hurt)
        {
            Tempora = false;
        }

        yield return new WaitForSeconds(0.0001f);
        Vector3 PositionMissille = firePos2.position;
        ShootAngle = Mathf.Round(TurretAngle2.transform.eulerAngles.z);
        ShotAngle = ShootAngle;
        Nuzzle = Instantiate(Muzzle, PositionMissille, Quaternion.identity);

        Nuzzle.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
        GameObject arrow = Instantiate(Bullet[2], PositionMissille, Quaternion.identity);
        arrow.AddComponent<Rigidbody2D>();
        arrow.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
        // The two extra bullets start at the same point and angle as the centre one. Only their
        // speeds differ.
        if (isTriden1)
        {
            arrow2 = Instantiate(Bullet[2], PositionMissille, Quaternion.identity);
            arrow2.AddComponent<Rigidbody2D>();
            arrow2.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
            arrow3 = Instantiate(Bullet[2], PositionMissille, Quaternion.identity);
            arrow3.AddComponent<Rigidbody2D>();
            arrow3.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
        }
        if (facingRight == true)
        {
            length = Mathf.Abs(velocityFinal);
        }
        if (facingRight == false)
        {
            length = -Mathf.Abs(velocityFinal);
            arrow.transform.localScale = new Vector3(-arrow.transform.localScale.x, arrow.transform.localScale.y, arrow.transform.localScale.z);
            Nuzzle.transform.localScale = new Vector3(-Nuzzle.transform.localScale.x, Nuzzle.transform.localScale.y, Nuzzle.transform.localScale.z);
        }
        if (isTriden1)
        {
            if (facingRight == false)
            {
                arrow2.transform.localScale = new Vector3(-arrow2.transform.localScale.x, arrow2.transform.localScale.y, arrow2.transform.localScale.z);
                arrow3.transform.localScale = new Vector3(-arrow3.transform.localScale.x, arrow3.transform.localScale.y, arrow3.transform.localScale.z);
            }
            // Speeds of length ± TridenGap1. A centre speed of 6 with a gap of 1.5 gives 7.5 and
            // 4.5. Facing left, the centre speed is −6, which gives −4.5 and −7.5, so all three
            // still travel the same way.
            arrow2.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length + TridenGap1, 0, 0), ForceMode2D.Impulse);
            arrow3.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length - TridenGap1, 0, 0), ForceMode2D.Impulse);

            if (!DestructBuild)
            {
                arrow2.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
                arrow3.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
            }
            if (DestructBuild)
            {
                arrow2.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
                arrow3.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
            }
            BulletController bl = arrow2.GetComponent<BulletController>();
            bl.LiveBullet = true;
            bl.SideBullet = SideBullet;
            // The extra bullets carry the same secondary stats as the centre bullet.
            bl.PlayerAtk = PlayerAtk2;
            bl.PlayerDmg = PlayerDmg2;
            bl.PlayerLuck = PlayerLuck2;
            bl.PlayerCrit = PlayerCrit2;

            BulletController br = arrow3.GetComponent<BulletController>();
            br.LiveBullet = true;
            br.SideBullet = SideBullet;
            br.PlayerAtk = PlayerAtk2;
            br.PlayerDmg = PlayerDmg2;
            br.PlayerLuck = PlayerLuck2;
            br.PlayerCrit = PlayerCrit2;
        }
        arrow.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length, 0, 0), ForceMode2D.Impulse);
        if (!DestructBuild)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
        }
        if (DestructBuild)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
        }

        BulletController bulletControl = arrow.GetComponent<BulletController>();
        bulletControl.LiveBullet = true;
        bulletControl.SideBullet = SideBullet;
        bulletControl.PlayerAtk = PlayerAtk2;
        bulletControl.PlayerDmg = PlayerDmg2;
        bulletControl.PlayerLuck = PlayerLuck2;
        bulletControl.PlayerCrit = PlayerCrit2;
    }

    /// <summary>
    /// Same flow as SubshootBullet for the second secondary gun, reading firePos3, TurretAngle3,
    /// isTriden2 and TridenGap2. It also uses Bullet[2], sound index 2 and the secondary stats.
    /// </summary>
    IEnumerator SubshootBullet2(float velocityFinal)
    {
        GunAudio.PlayOneShot(GunSoundsId[2]);
        GameObject arrow2 = null;
        GameObject arrow3 = null;
        Debug.Log(onMove + ">>>>>>>>>>>SUBB 2>>>>>>>>>>>>>><<<<<<<<<<");
        if (!onMove && !onJumping && Alive && !Hurt)
        {
            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>><<<<<<<<<<");
            wheelAnim.Play("IdleWheel");
            Tempora = false;
        }

        if (onJumping && Alive && !Hurt)
        {
            Tempora = false;
        }

        yield return new WaitForSeconds(0.0001f);
        Vector3 PositionMissille = firePos3.position;
        ShootAngle = Mathf.Round(TurretAngle3.transform.eulerAngles.z);
        ShotAngle = ShootAngle;
        Debug.Log("AngleSHoooooot >>> " + ShootAngle);
        Nuzzle = Instantiate(Muzzle, PositionMissille, Quaternion.identity);

        Nuzzle.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
        GameObject arrow = Instantiate(Bullet[2], PositionMissille, Quaternion.identity);
        arrow.AddComponent<Rigidbody2D>();
        arrow.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
        if (isTriden2)
        {
            arrow2 = Instantiate(Bullet[2], PositionMissille, Quaternion.identity);
            arrow2.AddComponent<Rigidbody2D>();
            arrow2.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
            arrow3 = Instantiate(Bullet[2], PositionMissille, Quaternion.identity);
            arrow3.AddComponent<Rigidbody2D>();
            arrow3.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
        }
        if (facingRight == true)
        {
            length = Mathf.Abs(velocityFinal);
        }
        if (facingRight == false)
        {
            length = -Mathf.Abs(velocityFinal);
            arrow.transform.localScale = new Vector3(-arrow.transform.localScale.x, arrow.transform.localScale.y, arrow.transform.localScale.z);
            Nuzzle.transform.localScale = new Vector3(-Nuzzle.transform.localScale.x, Nuzzle.transform.localScale.y, Nuzzle.transform.localScale.z);
        }
        if (isTriden2)
        {
            if (facingRight == false)
            {
                arrow2.transform.localScale = new Vector3(-arrow2.transform.localScale.x, arrow2.transform.localScale.y, arrow2.transform.localScale.z);
                arrow3.transform.localScale = new Vector3(-arrow3.transform.localScale.x, arrow3.transform.localScale.y, arrow3.transform.localScale.z);
            }
            // The extra bullets are spread by speed only, by ±TridenGap2 around the centre speed.
            arrow2.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length + TridenGap2, 0, 0), ForceMode2D.Impulse);
            arrow3.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length - TridenGap2, 0, 0), ForceMode2D.Impulse);

            if (!DestructBuild)
            {
                arrow2.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
                arrow3.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
            }
            if (DestructBuild)
            {
                arrow2.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
                arrow3.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
            }
            BulletController bl = arrow2.GetComponent<BulletController>();
            bl.LiveBullet = true;
            bl.SideBullet = SideBullet;
            bl.PlayerAtk = PlayerAtk2;
            bl.PlayerDmg = PlayerDmg2;
            bl.PlayerLuck = PlayerLuck2;
            bl.PlayerCrit = PlayerCrit2;

            BulletController br = arrow3.GetComponent<BulletController>();
            br.LiveBullet = true;
            br.SideBullet = SideBullet;
            br.PlayerAtk = PlayerAtk2;
            br.PlayerDmg = PlayerDmg2;
            br.PlayerLuck = PlayerLuck2;
            br.PlayerCrit = PlayerCrit2;
        }
        arrow.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length, 0, 0), ForceMode2D.Impulse);
        if (!DestructBuild)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
        }
        if (DestructBuild)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
        }

        BulletController bulletControl = arrow.GetComponent<BulletController>();
        bulletControl.LiveBullet = true;
        bulletControl.SideBullet = SideBullet;
        bulletControl.PlayerAtk = PlayerAtk2;
        bulletControl.PlayerDmg = PlayerDmg2;
        bulletControl.PlayerLuck = PlayerLuck2;
        bulletControl.PlayerCrit = PlayerCrit2;
    }

    /// <summary>
    /// Loop for the first secondary gun: after a 2-second start delay, it aims TurretAngle2 and
    /// fires SubshootGun bursts at targets within activatedSub. It never moves or turns the tank.
    /// </summary>
    IEnumerator AI3()
    {

        int RandInt = 4;
        float UpperNeatY = 2f;
        float UnderNeatY = 3f;
        float ShootAnglefinal = 0f;
        float aimAngle = 0f;
        float ShootAnglez = 0f;
        float xdistance = 0;
        float ydistance = 0;
        yield return new WaitForSeconds(2f);
        int CurrentTime = 0;
        int AngleNumber = 0;
        while (CurrentTime < 1)
        {
            if (randomAngle)
            {
                RandInt = UnityEngine.Random.Range(3, 7);
            }
            AngleNumber = RandInt;
            if (Alive)
            {
                // The gun's own range is used as the search range, so this gun can pick a
                // different target from the main cannon.
                GameObject AngDir = FindClosestEnemy(activatedSub);
                if (AngDir != null)
                {
                    xdistance = Mathf.Abs(AngDir.transform.position.x - transform.position.x);
                    ydistance = Mathf.Abs(AngDir.transform.position.y - transform.position.y);
                    if (xdistance > 0f && xdistance <= 0.3 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 16;
                        }
                    }
                    if (xdistance > 0.3 && xdistance <= 0.6 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 15;
                        }
                    }
                    if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 14;
                        }
                    }
                    if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 13;
                        }
                    }
                    if (xdistance > 0.8 && xdistance <= 1f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 0;
                        }
                    }
                    if (xdistance > 1f && xdistance <= 2f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 1;
                        }
                    }
                    if (xdistance > 2f && xdistance <= 3f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 2;
                        }
                    }
                    if (xdistance > 3f && xdistance <= 4f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 3;
                        }
                    }
                    if (xdistance > 3f && xdistance <= 4f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 5;
                        }
                    }
                    if (xdistance > 2f && xdistance <= 3f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 6;
                        }
                    }
                    if (xdistance > 1f && xdistance <= 2f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 7;
                        }
                    }
                    if (xdistance > 0.7 && xdistance <= 1f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 8;
                        }
                    }
                    if (xdistance > 0.4 && xdistance <= 0.7 && ydistance > UpperNeatY)
                    {

                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 9;
                        }
                    }
                    if (xdistance > 0.2 && xdistance <= 0.4 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 10;
                        }
                    }
                    if (xdistance > 0.1 && xdistance <= 0.2 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 11;
                        }
                    }
                    if (xdistance > 0f && xdistance <= 0.1 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 12;
                        }
                    }

                }
                // Without a target, the turret still swings to the default angle index, but
                // nothing is fired.
                aimAngle = AngleR[AngleNumber];
                TurretAngle2.transform.localRotation = Quaternion.Euler(0, 0, aimAngle);
                ShootAnglez = Mathf.Round(TurretAngle2.transform.eulerAngles.z);
                ShootAnglefinal = CheckTrueAngles(ShootAnglez, aimAngle);
                TurretAngle2.transform.localRotation = Quaternion.Euler(0, 0, ShootAnglefinal);
                if (AngDir != null)
                {
                    Vector2 p1 = new Vector2(FirePosition2.transform.position.x, FirePosition2.transform.position.y);
                    Vector2 p2 = new Vector2(AngDir.transform.position.x, AngDir.transform.position.y);

                    //The vector between points 1 and 2   
                    Vector2 direction = p2 - p1;

                    //Y component vector to countered by projectile velocity, removed from direction and calculated seperately  
                    float yOffset = -direction.y;

                    //Grab horizontal direction vector by making Y equal 0     
                    direction = ProjectVectorOnPlane(Vector2.up, direction);

                    //Get magnitude of horizontal direction to determine distance, acts as X distance in calculation        
                    float distance = direction.magnitude;

                    //Treating gravity as a positive variable here   
                    float gravity = Physics.gravity.magnitude;

                    //Acquire the velocity required to shoot the projectile at the target based on the constants.       
                    float launchSpeed = LaunchSpeed(distance, yOffset, gravity, aimAngle * Mathf.Deg2Rad);
                    // The range check here uses the secondary gun's own range, not AimingDistance.
                    if (launchSpeed > 0f && distance <= activatedSub)
                    {
                        SubshootGun(launchSpeed);
                    }
                }
                else if (AngDir == null)
                {
                    StopMoving();
                }
            }
            // Ends the burst after TimeGunSub seconds but does not stop the tank, unlike AI1 and
            // AI4.
            yield return new WaitForSeconds(TimeGunSub);
            if (isShooting2)
            {
                SubEndFire();
            }
            yield return new WaitForSeconds(LoadGunSub);
        }
    }

    /// <summary>
    /// Plays the animator in the given Explode slot. Slot 14 uses the booom clip and every other
    /// slot uses booob. The index must fall within the 18 filled slots.
    /// </summary>
    public void ExplodeTank(int Ex1)
    {
        if(Ex1 == 14)
        {
            Audio.PlayOneShot(booom);

        }
        else
        {

            Audio.PlayOneShot(booob);
        }
        ExplodeAnim[Ex1].Play("Explode");
    }


    /// <summary>
    /// Loop for the second secondary gun: the same cycle as AI3, using TurretAngle3, FirePosition3
    /// and activatedSub2. It stops the tank after every burst.
    /// </summary>
    IEnumerator AI4()
    {

        int RandInt = 4;
        float UpperNeatY = 2f;
        float UnderNeatY = 3f;
        float ShootAnglefinal = 0f;
        float aimAngle = 0f;
        float ShootAnglez = 0f;
        float xdistance = 0;
        float ydistance = 0;
        yield return new WaitForSeconds(2f);
        int CurrentTime = 0;
        int AngleNumber = 0;
        while (CurrentTime < 1)
        {
            if (randomAngle)
            {
                RandInt = UnityEngine.Random.Range(3, 7);
            }
            AngleNumber = RandInt;
            if (Alive)
            {
                // It only runs when SubMachineGun2 is set, which is also the only case where Start
                // caches firePos3 for SubshootBullet2.
                GameObject AngDir = FindClosestEnemy(activatedSub2);
                if (AngDir != null)
                {
                    xdistance = Mathf.Abs(AngDir.transform.position.x - transform.position.x);
                    ydistance = Mathf.Abs(AngDir.transform.position.y - transform.position.y);
                    if (xdistance > 0f && xdistance <= 0.3 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 16;
                        }
                    }
                    if (xdistance > 0.3 && xdistance <= 0.6 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 15;
                        }
                    }
                    if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 14;
                        }
                    }
                    if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 13;
                        }
                    }
                    if (xdistance > 0.8 && xdistance <= 1f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 0;
                        }
                    }
                    if (xdistance > 1f && xdistance <= 2f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 1;
                        }
                    }
                    if (xdistance > 2f && xdistance <= 3f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 2;
                        }
                    }
                    if (xdistance > 3f && xdistance <= 4f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > AngDir.transform.position.y)
                        {
                            AngleNumber = 3;
                        }
                    }
                    if (xdistance > 3f && xdistance <= 4f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 5;
                        }
                    }
                    if (xdistance > 2f && xdistance <= 3f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 6;
                        }
                    }
                    if (xdistance > 1f && xdistance <= 2f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 7;
                        }
                    }
                    if (xdistance > 0.7 && xdistance <= 1f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 8;
                        }
                    }
                    if (xdistance > 0.4 && xdistance <= 0.7 && ydistance > UpperNeatY)
                    {

                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 9;
                        }
                    }
                    if (xdistance > 0.2 && xdistance <= 0.4 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 10;
                        }
                    }
                    if (xdistance > 0.1 && xdistance <= 0.2 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 11;
                        }
                    }
                    if (xdistance > 0f && xdistance <= 0.1 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < AngDir.transform.position.y)
                        {
                            AngleNumber = 12;
                        }
                    }

                }
                aimAngle = AngleR[AngleNumber];
                TurretAngle3.transform.localRotation = Quaternion.Euler(0, 0, aimAngle);
                ShootAnglez = Mathf.Round(TurretAngle3.transform.eulerAngles.z);
                ShootAnglefinal = CheckTrueAngles(ShootAnglez, aimAngle);
                TurretAngle3.transform.localRotation = Quaternion.Euler(0, 0, ShootAnglefinal);
                if (AngDir != null)
                {
                    Vector2 p1 = new Vector2(FirePosition3.transform.position.x, FirePosition3.transform.position.y);
                    Vector2 p2 = new Vector2(AngDir.transform.position.x, AngDir.transform.position.y);

                    //The vector between points 1 and 2   
                    Vector2 direction = p2 - p1;

                    //Y component vector to countered by projectile velocity, removed from direction and calculated seperately  
					float yOffset = -direction.y;

                    //Grab horizontal direction vector by making Y equal 0     
                    direction = ProjectVectorOnPlane(Vector2.up, direction);

                    //Get magnitude of horizontal direction to determine distance, acts as X distance in calculation        
                    float distance = direction.magnitude;

                    //Treating gravity as a positive variable here   
                    float gravity = Physics.gravity.magnitude;

                    //Acquire the velocity required to shoot the projectile at the target based on the constants.       
                    float launchSpeed = LaunchSpeed(distance, yOffset, gravity, aimAngle * Mathf.Deg2Rad);
                    Debug.Log(distance + "test>>>>" + aimAngle);
                    // The shot happens only when a finite positive speed exists and the horizontal
                    // gap is within activatedSub2.
                    if (launchSpeed > 0f && distance <= activatedSub2)
                    {
                        Debug.Log("test>>>>FIREEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
                        SubshootGun2(launchSpeed);
                    }
                }
                else if (AngDir == null)
                {
                    StopMoving();
                }
            }
            // After TimeGunSub2 seconds the burst is ended and the tank halted. The gun then waits
            // LoadGunSub2 seconds before aiming again.
            yield return new WaitForSeconds(TimeGunSub2);
            if (isShooting3)
            {
                SubEndFire2();
                StopMoving();
            }
            yield return new WaitForSeconds(LoadGunSub2);
        }
    }

    /// <summary>
    /// Applies a fixed upward force of 4000 with no ground, Alive or Hurt check, and it does not
    /// change onGround or onJumping.
    /// </summary>
    public void ExploidJump()
    {
		Debug.Log("JUMPPPPPPPPPPPPPPPPPPPPPPPPPPPPP");
        rb.AddForce(new Vector2(rb.velocity.x, 4000f));
    }
}
