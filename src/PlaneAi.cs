/*
 * Flies a 2D enemy plane on a fixed heading, pitching it to hold an altitude band and looping it
 * over to turn back toward a guarded x position. It also aims a side turret that fires ballistic
 * bursts and drops bombs. Three endless coroutines started in Start share the component's state:
 * Ai1 steers and may drop bombs, AI3 aims and fires the turret, and AI2 drops bombs when a target
 * is close below. Update pushes the plane along its own right axis every frame until PlaneDied
 * hands the body to physics. The flags Alive, Hurt, Tempora, facingRightx and facingRight are read
 * by several of these routines and set from outside through the public methods.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlaneAi : MonoBehaviour {

    /// <summary>
    /// When true, Ai1 uses the low-altitude threshold as the ceiling too, so the plane keeps
    /// pitching up and down around that one height instead of flying between it and 4.
    /// </summary>
    public bool UpAndDown;
    /// <summary>
    /// True while the plane flies inverted after a half loop. Ai1 switches its steering rules on
    /// it, and randomTopBomb drops happen only while it is false.
    /// </summary>
    public bool OverTheTop;
    Rigidbody2D rb;
    public bool randomAiming;
    /// <summary>
    /// Added to a random base altitude from Ai1's maxBaba table to give the height the plane climbs
    /// back to when it sinks below it.
    /// </summary>
    public float BabaPlane;
    /// <summary>
    /// Copied onto every spawned bullet or bomb as the enabled state of its
    /// Destructible2D.D2dColliderlessImpact component, so each bullet prefab must carry that
    /// component.
    /// </summary>
    public bool DestructBuild;
    /// <summary>
    /// When true, Start launches AI2, which drops bombs whenever a target is within 2 units
    /// horizontally.
    /// </summary>
    public bool AccurateBomb;
    /// <summary>
    /// When true, Ai1 drops one bomb every BombGap passes of its loop while upright and while a
    /// target is within range.
    /// </summary>
    public bool randomTopBomb;
    /// <summary>
    /// Child object whose x scale smoothLeft and smoothRight flip so the turret faces the target
    /// independently of the plane's heading.
    /// </summary>
    public GameObject FaceSub;
    public AudioClip SDive;
    public AudioClip Stif;
    public AudioClip booob;
    public AudioClip booom;
    /// <summary>
    /// Seconds between AI2 passes, and so the smallest spacing between its bombs.
    /// </summary>
    public float BombRapid = 0.4f;
    public bool ActivatedAttack;
    public bool Onsight;
    public GameObject WheelObj;
    public bool randomAngle;
    public bool SubMachineGun2;
    public bool isTriden1;
    public bool isTriden2;
    public bool IgnoreRay;
    /// <summary>
    /// AI2 pauses for restTimeLimit seconds after this many bombs, then counts from zero again.
    /// </summary>
    public int limitBomb = 3;
    public float restTimeLimit = 2f;
    /// <summary>
    /// Number of Ai1 passes between randomTopBomb drops. The pass counter is reset when it reaches
    /// this value whether or not a bomb falls.
    /// </summary>
    public int BombGap = 4;
    /// <summary>
    /// Heading of the plane body. It is set by WalkRight and WalkLeft, and it chooses the rotation
    /// sign in WalkUp and WalkDown and the bomb direction.
    /// </summary>
    public bool facingRightx;
    /// <summary>
    /// Facing of the turret child, set by smoothLeft and smoothRight. It chooses the
    /// CheckTrueAngles branch and the sign of the turret bullet impulse.
    /// </summary>
    public bool facingRight;
    /// <summary>
    /// Start reads an Animator from each of the 18 entries, so every slot must be assigned.
    /// ExplodeTank plays one of them by index.
    /// </summary>
    public GameObject[] Explode = new GameObject[18];
    Animator[] ExplodeAnim = new Animator[18];
    public float Automatic = 0.2f;
    public float Automatic2 = 0.5f;
    public float CannonAutomatic = 0.4f;
    Transform cameraTransform;
    /// <summary>
    /// Latch for the Idle animation: StopMoving plays Idle only while this is false and then sets
    /// it, and firing or TemporaShrimp clears it again.
    /// </summary>
    public bool Tempora;
    bool Hurt;
    public int PlayerAtk = 0;
    public int PlayerDmg = 0;
    public int PlayerLuck = 0;
    public int PlayerCrit = 0;
    public int PlayerAtk2 = 0;
    public int PlayerDmg2 = 0;
    public int PlayerLuck2 = 0;
    public int PlayerCrit2 = 0;
    public GameObject PanelName;

    /// <summary>
    /// Turret elevation table in degrees, filled in Awake. AI3 reads indices 0 to 16: negative
    /// entries aim downward and 90 aims straight up.
    /// </summary>
    float[] AngleR = new float[20];

    /// <summary>
    /// In AI3, a burst lasts TimeGun seconds and is followed by LoadGun seconds of rest before the
    /// next aim.
    /// </summary>
    public float TimeGun = 1f;
    public float LoadGun = 1f;
    public float StopAndGun = 1f;

    public int AiType = 1;
    /// <summary>
    /// Horizontal range in which Ai1 starts guarding a target's x position. It is also the reach
    /// passed to FindClosestEnemy for random aiming.
    /// </summary>
    public float activatedDistance = 10f;
    public float activatedGun = 5f;
    public float AimingDistance = 10f;

    /// <summary>
    /// TimeIE2 holds the running burst routine, so SubshootGun and SubEndFire can stop it later.
    /// </summary>
    System.Collections.IEnumerator TimeIE, TimeIE2, TimeIE3;
    /// <summary>
    /// Signed speed for the current shot. Each firing routine sets it just before applying the
    /// impulse.
    /// </summary>
    float length;
    /// <summary>
    /// When true, Start launches the AI3 turret routine.
    /// </summary>
    public bool SubMachineGun = true;
    /// <summary>
    /// AI3 fires only when the target's horizontal distance from FirePosition2 is at most this.
    /// </summary>
    public float activatedSub = 5f;
    public float activatedSub2 = 5f;
    /// <summary>
    /// Speed offset for the two extra isTriden1 bullets: one gets length plus this value and the
    /// other length minus it, so the three land at different distances.
    /// </summary>
    public float TridenGap1 = 1.5f;
    public float TridenGap2 = 1.5f;
    /// <summary>
    /// Cleared by StillAlive. AI2, AI3 and the randomTopBomb drop all check it before firing.
    /// </summary>
    public bool Alive = true;
    float Anglexx;
    /// <summary>
    /// Selects which tag FindClosestEnemy searches (1 is "Enemy", 2 is "Player") and is copied onto
    /// every bullet. In Ai1, value 1 makes the main camera the target instead.
    /// </summary>
    public int SideBullet = 1;
    /// <summary>
    /// Indexed directly by SideBullet, so slot 0 is never filled.
    /// </summary>
    string[] TagFind = new string[3];
    float PowerBullet = 0.75f;
    float ShootAngle;
    /// <summary>
    /// Index 1 is read through GunId for bombs and index 2 for turret bullets.
    /// </summary>
    public GameObject[] Bullet = new GameObject[8];
    public GameObject FirePosition, FirePosition2, FirePosition3;
    public float jumpSpeedY;
    public GameObject BallAngle;

    float TurretSpeed = 7f;
    GameObject Nuzzle;

    public float speedX = 5f;
    public float dieSpeedX = 5f;
    float speedXonAir = 0.5f;
    float currentAngle;
    public GameObject TurretAngle, TurretAngle2, TurretAngle3;
    Transform firePos, firePos2, firePos3;
    float myAngle;
    float dirX;
    float dirY;
    float rotateAngle;
    bool isShooting;
    bool isReload;
    bool onGround;
    bool onJumping;
    bool onMove;
    bool onSwitch;
    bool isShooting2;
    bool isShooting3;
    /// <summary>
    /// Signed forward speed set by WalkRight and WalkLeft: positive when heading right and negative
    /// when heading left. MovePlayer applies it every frame.
    /// </summary>
    float speed;

    Animator anim;
    float myBodyAngle;
    /// <summary>
    /// Set by PlaneDied so Update stops overwriting the velocity and the dynamic body can fall.
    /// </summary>
    bool died;

    AudioSource Audio;
    float ShotAngle;

    public GameObject Muzzle;
    /// <summary>
    /// Set to 1 in Start, so bombs are always Bullet[1].
    /// </summary>
    int GunId;

    void Awake ()
    {

        // Keeps the sign of the editor-set x scale, which carries the facing, while forcing the
        // size to 0.8. An x scale of exactly 0 is left unchanged.
        if (this.transform.localScale.x < 0)
        {
            this.transform.localScale = new Vector3(-0.8f, 0.8f, 0.8f);
        }
        
        if (this.transform.localScale.x > 0)
        {
            this.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }

        // Slots 1 and 2 line up with the SideBullet values FindClosestEnemy uses as an index.
        TagFind[1] = "Enemy";
        TagFind[2] = "Player";

        Audio = GetComponent<AudioSource>();



        // Indices 0 to 16 are the only ones AI3's distance bands and RandInt (3 to 6) can reach.
        AngleR[0] = -45f;
        AngleR[1] = -25f;
        AngleR[2] = 0f;
        AngleR[3] = 25;
        AngleR[4] = 45f;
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


        // Needs a camera tagged MainCamera. Ai1 also reads Camera.main directly when SideBullet is
        // 1.
        cameraTransform = Camera.main.transform;

    }
    // Use this for initialization
    void Start ()
    {
        // FirePosition and FirePosition2 must be assigned: bombs spawn at firePos and turret
        // bullets at firePos2.
        firePos = FirePosition.transform;
        firePos2 = FirePosition2.transform;

        GunId = 1;

        onMove = false;
        onJumping = false;
        onGround = false;
        isShooting = false;
        isReload = false;

        anim = GetComponent<Animator>();
        // Caches each explosion Animator so ExplodeTank can play one by index without another
        // lookup.
        for (int i = 0; i < 18; i++)
        {
            ExplodeAnim[i] = Explode[i].GetComponent<Animator>();
        }

        // rb has to be set before Ai1 starts, because Ai1's first pass calls WalkLeft or
        // WalkRight, and Update moves the body from the first frame.
        rb = GetComponent<Rigidbody2D>();
        StartCoroutine(Ai1());

        if (SubMachineGun == true)
        {
            StartCoroutine(AI3());
        }

        if(AccurateBomb == true)
        {
            StartCoroutine(AI2());
        }
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        // After PlaneDied, per-frame velocity writes stop so gravity and the death velocity take
        // over.
        if (died == false)
        {
            MovePlayer(speed);
        }
    }

    /// <summary>
    /// Rotates the body so a positive angle is a climb in either heading. Facing left, speed is
    /// negative and the x scale positive, so rotating by -15 gives a forward of (0.97, -0.26);
    /// times -speedX that moves left and up. Facing right, the rotation is +15 with positive speed,
    /// moving right and up. An angle of 180 turns the plane over and reverses its travel.
    /// </summary>
    public void WalkUp(float angle)
    {
        if (facingRightx == false)
        {
            transform.localRotation = Quaternion.Euler(0f, 0f, -angle);
        }
        if (facingRightx == true)
        {
            transform.localRotation = Quaternion.Euler(0f, 0f, angle);
        }
    }

    /// <summary>
    /// Mirror of WalkUp: a positive angle pitches the nose down in either heading.
    /// </summary>
    public void WalkDown(float angle)
    {
        if (facingRightx == false)
        {
            transform.localRotation = Quaternion.Euler(0f, 0f, angle);
        }
        if (facingRightx == true)
        {
            transform.localRotation = Quaternion.Euler(0, 0f, -angle);
        }
    }

    /// <summary>
    /// Reverses the flight direction. A negative x scale marks facing right in this component, so
    /// the scale is only flipped when the heading actually changes.
    /// </summary>
    public void WalkRight()
    {

        Debug.Log("WalkRight");
        speed = speedX;

        if (facingRightx == false)
        {
            facingRightx = true;
            Vector3 theScale = transform.localScale;
            theScale.x = -Mathf.Abs(theScale.x);

            transform.localScale = theScale;
        }
    }

    /// <summary>
    /// Sets a negative speed so that, with zero rotation, velocity along transform.right points
    /// left, and makes the x scale positive when the heading flips.
    /// </summary>
    public void WalkLeft()
    {

        speed = -speedX;

        if (facingRightx == true)
        {
            facingRightx = false;
            Vector3 theScale = transform.localScale;
            theScale.x = Mathf.Abs(theScale.x);

            transform.localScale = theScale;
        }
    }

    /// <summary>
    /// Velocity comes from the speed field along the current rotation, so any pitch set by WalkUp
    /// or WalkDown turns straight into a climb, a dive or inverted flight.
    /// </summary>
    void MovePlayer(float playerSpeed)
    {
        rb.velocity = transform.right*speed;     
    }

    /// <summary>
    /// Switching to Dynamic lets gravity act. The horizontal death speed follows facingRightx and
    /// keeps the current vertical speed.
    /// </summary>
    public void PlaneDied()
    {

        rb.bodyType = RigidbodyType2D.Dynamic;

        died = true;

        if (facingRightx == false)
        {
            rb.velocity = new Vector3(-dieSpeedX, rb.velocity.y, 0f);
        }
        if (facingRightx == true)
        {
            rb.velocity = new Vector3(dieSpeedX, rb.velocity.y, 0f);
        }
        
    }

    /// <summary>
    /// Main flight loop, one pass about every 0.1 s plus any manoeuvre time, running for the
    /// object's lifetime because CurrentTime never changes. Each pass picks a guard x (a target in
    /// range, else the start x), may drop a bomb, half-loops when the guard point falls far enough
    /// behind, and pitches to hold altitude: between the random low threshold and 4 when upright,
    /// and between 6 and 8 when inverted.
    /// </summary>
    IEnumerator Ai1()
    {

        bool StartPosition = facingRightx;
        bool alreadyStart = false;

        int CurrentTime = 0;
        bool turn = false;
        // Random thresholds per manoeuvre: maxBaba is the base low altitude (indices 0 to 4),
        // maxReverse the distance behind before an upright plane loops over, and maxTurn the
        // distance behind before an inverted plane rolls back upright (both indices 0 to 7).
        float[] maxBaba = new float[10];
        float[] maxTaas = new float[10];
        float[] maxTurn = new float[10];
        float[] maxReverse = new float[10];

        maxBaba[0] = 0.5f;
        maxBaba[1] = 0.8f;
        maxBaba[2] = 1f;
        maxBaba[3] = 1.2f;
        maxBaba[4] = 1.5f;

        maxTaas[0] = 2f;
        maxTaas[1] = 2.2f;
        maxTaas[2] = 2.5f;
        maxTaas[3] = 2.8f;
        maxTaas[4] = 3.1f;

        maxTurn[0] = 7f;
        maxTurn[1] = 8f;
        maxTurn[2] = 9f;
        maxTurn[3] = 10f;
        maxTurn[4] = 11f;
        maxTurn[5] = 12f;
        maxTurn[6] = 13f;
        maxTurn[7] = 14f;

        maxReverse[0] = 1f;
        maxReverse[1] = 2f;
        maxReverse[2] = 3f;
        maxReverse[3] = 4f;
        maxReverse[4] = 5f;

        maxReverse[5] = 1f;
        maxReverse[6] = 2f;
        maxReverse[7] = 3f;

        int BabaTurn = Random.Range(0, 8);
        int BabaReverse = Random.Range(0, 8);

        int BombGapCount = 0;
        // Makes the fall-back to the original x run once each time the target is lost, rather than
        // on every pass.
        bool ReadyTO = false;

        float GuardPosition = 0f;
        float OrigGuardPosition = transform.position.x;
        bool isEnemy = false;
        GameObject EnemyOnSight = null;

        while (CurrentTime < 1)
        {
            // SideBullet 2 looks for the nearest tagged "Player" object. SideBullet 1 tracks the
            // main camera, so the plane guards whatever the camera follows.
            if (SideBullet == 2)
            {
                EnemyOnSight = FindClosestEnemy(activatedDistance);
            }

            if (SideBullet == 1)
            {
                EnemyOnSight = Camera.main.gameObject;
            }

            if (EnemyOnSight != null)
            {
                float DistanceGap = Mathf.Abs(EnemyOnSight.transform.position.x - transform.position.x);

                Debug.Log(DistanceGap + ">>>>>>PLANE GAP>>>>>>>" + EnemyOnSight.transform.position.x + "---" + transform.position.x);

                // Only horizontal distance counts. With activatedDistance 10, a target 7 units
                // away in x is guarded at any height, and one 12 away is dropped.
                if (DistanceGap < activatedDistance)
                {
                    ReadyTO = false;
                    GuardPosition = EnemyOnSight.transform.position.x;
                    Debug.Log(">>>>>>PLANE GUARD>>>>>>>" + GuardPosition);

                    isEnemy = true;
                }
                else
                {
                    EnemyOnSight = null;
                }
            }

            if (EnemyOnSight == null && ReadyTO == false)
            {
                ReadyTO = true;
                GuardPosition = OrigGuardPosition;
                isEnemy = false;
            }

            BombGapCount++;

            int BabaM = Random.Range(0, 5);
            float DistanceGap2 = Mathf.Abs(GuardPosition - transform.position.x);

            // Example: BabaM 2 gives 1, so with BabaPlane 1.5 the plane climbs whenever it is
            // below y = 2.5.
            float sumBaba = maxBaba[BabaM] + BabaPlane;

            if (alreadyStart == false)
            {
                alreadyStart = true;

                if (StartPosition == false)
                {
                    WalkLeft();
                }
                if (StartPosition == true)
                {
                    WalkRight();
                }
            }

            // A bomb needs an upright plane, a target in range and Alive. Passing velocity 0 means
            // the bomb starts from rest and simply falls.
            if (OverTheTop == false && randomTopBomb == true && BombGapCount == BombGap)
            {
                if (isEnemy == true && Alive == true)
                {
                    StartCoroutine(shootBullet(0f));
                }
                BombGapCount = 0;
            }

            if (BombGapCount == BombGap)
            {
                BombGapCount = 0;
            }

            if (turn == false && OverTheTop==false)
            {
                // Guard point behind the nose while upright. The plane loops only when it is more
                // than maxReverse[BabaReverse] behind, which is 1 to 5 units, re-rolled after each
                // loop.
                if ((GuardPosition > transform.position.x && facingRightx == false) || (GuardPosition < transform.position.x && facingRightx == true))
                {
                    if (DistanceGap2 > maxReverse[BabaReverse])
                    {
                        turn = true;

                        BabaReverse = Random.Range(0, 8);

                        Audio.PlayOneShot(Stif);

                        float turnStep = 15f;
                        // Twelve 15° steps over 1.2 s end at 180°, inverted and flying the other
                        // way. OverTheTop is set after the first step, so the pass continues in
                        // inverted mode.
                        for (int i = 1; i <= 12; i++)
                        {
                            WalkUp(turnStep * i);
                            yield return new WaitForSeconds(0.1f);
                            OverTheTop = true;
                        }
                        turn = false;
                    }
                }
            }

            if (turn == false && OverTheTop == true)
            {
                // While inverted the plane travels opposite to facingRightx, so the guard point is
                // behind it when it lies on the facingRightx side. It rolls out only past maxTurn
                // (7 to 14 units), which makes it overshoot before coming back.
                if ((GuardPosition < transform.position.x && facingRightx == false) || (GuardPosition > transform.position.x && facingRightx == true))
                {
                    if (DistanceGap2 > maxTurn[BabaTurn])
                    {
                        turn = true;
                        Audio.PlayOneShot(SDive);

                        BabaTurn = Random.Range(0, 8);

                        float turnStep = 15f;
                        // Steps from 195° to 345° over 1.1 s, then snaps to level, which restores
                        // the original heading, since facingRightx never changed.
                        for (int i = 1; i <= 11; i++)
                        {
                            WalkUp(180 + turnStep * i);
                            yield return new WaitForSeconds(0.1f);
                        }
                        WalkUp(0f);
                        yield return new WaitForSeconds(0.15f);
                        turn = false;
                        OverTheTop = false;
                    }
                }
            }

            if (turn == false)
            {
                // Only upright: a 15° climb held for 1 s whenever the plane is below sumBaba.
                if (transform.position.y < sumBaba && OverTheTop == false)
                {
                    Debug.Log("Up");
                    turn = true;
                    WalkUp(15f);
                    yield return new WaitForSeconds(1f);
                    WalkUp(0f);
                    turn = false;
                }
            }

            int nmn = Random.Range(0, 2);
            float ceiling = 0f;

            // Default ceiling of 4. With UpAndDown it equals sumBaba, so climb and dive alternate
            // around one height.
            ceiling = 4f;

            if(UpAndDown == true)
            {
                ceiling = sumBaba;
            }
            
            if (turn == false)
            {
                if (transform.position.y >= ceiling && OverTheTop == false)
                {
                    turn = true;
                    Debug.Log("Up");
                    WalkDown(15f);
                    yield return new WaitForSeconds(1f);
                    WalkUp(0f);
                    turn = false;
                }
            }



            // While inverted, tilts 15° either side of 180 for one second whenever y leaves the 6
            // to 8 band, then levels inverted again.
            if (transform.position.y < 6f && OverTheTop == true)
            {
                WalkUp(165f);
                yield return new WaitForSeconds(1f);
                WalkUp(180f);
            }

            if (transform.position.y > 8f && OverTheTop == true)
            {
                WalkUp(195f);
                yield return new WaitForSeconds(1f);
                WalkUp(180f);
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Returns the tagged object nearest in horizontal distance, because projecting onto the plane
    /// with normal up drops the y component: (3, -5) becomes (3, 0), a distance of 3. The AimDis
    /// limit applies only to random aiming; otherwise the nearest is returned however far away, and
    /// null only when nothing has the tag.
    /// </summary>
    public GameObject FindClosestEnemy(float AimDis)
    {
        GameObject[] EnemyList = new GameObject[10];
        int EnemyTotal = 0;

        GameObject[] gos = GameObject.FindGameObjectsWithTag(TagFind[SideBullet]);
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;

        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;

            Vector2 characterPosGan = new Vector2(this.transform.position.x, this.transform.position.y);
            Vector2 enemyPosGan = new Vector2(go.transform.position.x, go.transform.position.y);
            Vector2 DirectionGan = enemyPosGan - characterPosGan;
            float height = -DirectionGan.y;
            DirectionGan = ProjectVectorOnPlane(Vector2.up, DirectionGan);
            float distance2 = DirectionGan.magnitude;

            if (randomAiming == true)
            {
                // EnemyList[0] is kept for the nearest object, so in-range objects fill slots 1 to
                // 9. The check happens before the increment, which caps the list at 9.
                if (AimDis >= distance2 && EnemyTotal <= 8)
                {
                    EnemyTotal++;
                    EnemyList[EnemyTotal] = go;
                }
            }

            if (distance2 < distance)
            {
                closest = go;

                EnemyList[0] = go;
                distance = distance2;
            }
        }

        if (randomAiming == true)
        {
            // Picks uniformly from slot 0 up to the last filled slot. With two in range, slots 0,
            // 1 and 2 are candidates, and the nearest object sits in slot 0 and again in its own
            // slot, so it is more likely to be chosen.
            if (EnemyTotal > 1)
            {
                int EnemyTotal2 = EnemyTotal + 1;
                int pick = Random.Range(0, EnemyTotal2);
                closest = EnemyList[pick];
            }
        }

        return closest;

    }

    /// <summary>
    /// Turret routine, running for the object's lifetime after a 2 s delay. Each cycle it faces
    /// FaceSub toward the nearest target, picks an elevation from AngleR by distance bands,
    /// corrects it with CheckTrueAngles, and starts a burst if a ballistic launch speed exists. The
    /// burst runs TimeGun seconds and is followed by LoadGun seconds of rest.
    /// </summary>
    IEnumerator AI3()
    {
        int RandInt = 4;

        // Vertical gaps a target needs before the banded angles apply: more than 2 above the
        // plane, or more than 3 below it.
        float UpperNeatY = 2f;
        float UnderNeatY = 3f;

        yield return new WaitForSeconds(2f);

        int CurrentTime = 0;

        int AngleNumber = 0;
        float ShootAnglefinal = 0f;
        float aimAngle = 0f;
        float ShootAnglez = 0f;

        float xdistance = 0f;
        float ydistance = 0f;

        while (CurrentTime < 1)
        {



            // The fallback index: fixed at 4 (45°), or, with randomAngle, a random 3 to 6 (25°,
            // 45°, 55° or 65°).
            if (randomAngle == true)
            {
                RandInt = Random.Range(3, 7);
            }

            AngleNumber = RandInt;

            if (Alive == true)
            {
                GameObject closestEnemy = FindClosestEnemy(activatedDistance);

                if (closestEnemy != null)
                {
                    if (closestEnemy.transform.position.x < transform.position.x && facingRight == true)
                    {
                        smoothLeft();
                    }

                    if (closestEnemy.transform.position.x > transform.position.x && facingRight == false)
                    {
                        smoothRight();
                    }

                    xdistance = Mathf.Abs(closestEnemy.transform.position.x - transform.position.x);
                    ydistance = Mathf.Abs(closestEnemy.transform.position.y - transform.position.y);

                    // Target more than 3 below: the nearer it is in x, the steeper the downward
                    // angle. From 0 to 1 unit the indices give -89, -85, -75 and -65 (with 0.8 to
                    // 1 giving index 0, which is -45), then 1 to 2 gives -25, 2 to 3 gives 0 and 3
                    // to 4 gives 25. Example: 2.5 across and 4 below selects index 2, which is 0°.
                    if (xdistance > 0f && xdistance <= 0.3 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > closestEnemy.transform.position.y)
                        {
                            AngleNumber = 16;
                        }
                    }

                    if (xdistance > 0.3 && xdistance <= 0.6 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > closestEnemy.transform.position.y)
                        {
                            AngleNumber = 15;
                        }
                    }

                    if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > closestEnemy.transform.position.y)
                        {
                            AngleNumber = 14;
                        }
                    }

                    if (xdistance > 0.6 && xdistance <= 0.8 && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > closestEnemy.transform.position.y)
                        {
                            AngleNumber = 13;
                        }
                    }

                    if (xdistance > 0.8 && xdistance <= 1f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > closestEnemy.transform.position.y)
                        {
                            AngleNumber = 0;
                        }
                    }

                    if (xdistance > 1f && xdistance <= 2f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > closestEnemy.transform.position.y)
                        {
                            AngleNumber = 1;
                        }
                    }

                    if (xdistance > 2f && xdistance <= 3f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > closestEnemy.transform.position.y)
                        {
                            AngleNumber = 2;
                        }
                    }

                    if (xdistance > 3f && xdistance <= 4f && ydistance > UnderNeatY)
                    {
                        if (transform.position.y > closestEnemy.transform.position.y)
                        {
                            AngleNumber = 3;
                        }
                    }







                    // Target more than 2 above: elevation rises as it gets closer in x. 3 to 4
                    // gives 55°, 2 to 3 gives 65°, 1 to 2 gives 75°, and so on up to 90° within
                    // 0.1. Example: 1.5 across and 3 above selects index 7, which is 75°.
                    if (xdistance > 3f && xdistance <= 4f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < closestEnemy.transform.position.y)
                        {
                            AngleNumber = 5;
                        }
                    }

                    if (xdistance > 2f && xdistance <= 3f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < closestEnemy.transform.position.y)
                        {
                            AngleNumber = 6;
                        }
                    }

                    if (xdistance > 1f && xdistance <= 2f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < closestEnemy.transform.position.y)
                        {
                            AngleNumber = 7;
                        }
                    }

                    if (xdistance > 0.7 && xdistance <= 1f && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < closestEnemy.transform.position.y)
                        {
                            AngleNumber = 8;
                        }
                    }

                    if (xdistance > 0.4 && xdistance <= 0.7 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < closestEnemy.transform.position.y)
                        {
                            AngleNumber = 9;
                        }
                    }

                    if (xdistance > 0.2 && xdistance <= 0.4 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < closestEnemy.transform.position.y)
                        {
                            AngleNumber = 10;
                        }
                    }

                    if (xdistance > 0.1 && xdistance <= 0.2 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < closestEnemy.transform.position.y)
                        {
                            AngleNumber = 11;
                        }
                    }

                    if (xdistance > 0f && xdistance <= 0.1 && ydistance > UpperNeatY)
                    {
                        if (transform.position.y < closestEnemy.transform.position.y)
                        {
                            AngleNumber = 12;
                        }
                    }

                }



                // The turret is set even without a target, to the fallback angle.
                aimAngle = AngleR[AngleNumber];

                TurretAngle2.transform.localRotation = Quaternion.Euler(0f, 0f, aimAngle);
                // The rounded world angle shows how far parent rotation and mirroring move the
                // turret from the requested local angle. CheckTrueAngles uses that gap to correct
                // the local rotation.
                ShootAnglez = Mathf.Round(TurretAngle2.transform.eulerAngles.z);

                ShootAnglefinal = CheckTrueAngles(ShootAnglez, aimAngle);

                TurretAngle2.transform.localRotation = Quaternion.Euler(0f, 0f, ShootAnglefinal);



                if (closestEnemy != null )
                {
                    Vector2 characterPos2 = new Vector2(FirePosition2.transform.position.x, FirePosition2.transform.position.y);
                    Vector2 enemyPos2 = new Vector2(closestEnemy.transform.position.x, closestEnemy.transform.position.y);
                    Vector2 Direction2 = enemyPos2 - characterPos2;

                    // y is how far the muzzle sits above the target, and x the horizontal gap, as
                    // LaunchSpeed expects.
                    float y = -Direction2.y;
                    Direction2 = ProjectVectorOnPlane(Vector2.up, Direction2);
                    float x = Direction2.magnitude;

                    // Uses the 3D physics gravity setting, whose magnitude is 9.81 unless changed,
                    // not Physics2D gravity.
                    float g = Physics.gravity.magnitude;

                    float velocity2 = LaunchSpeed(x, y, g, aimAngle * Mathf.Deg2Rad);

                    // LaunchSpeed returns NaN when no arc at that angle reaches the target. NaN >
                    // 0 is false, so such cycles fire nothing.
                    if (velocity2 > 0 && x <= activatedSub)
                    {
                        SubshootGun(velocity2);
                    }
                }

            }

            yield return new WaitForSeconds(TimeGun);

            // Ends the burst after TimeGun seconds. isShooting2 guards the stop so that it only
            // runs once SubTimerRoutine has set TimeIE2.
            if (isShooting2 == true)
            {
                SubEndFire();
            }

            yield return new WaitForSeconds(LoadGun);

        }

    }

    /// <summary>
    /// Speed needed for a projectile launched at angle (radians) to travel distance across while
    /// falling yOffset, solving g·x² = 2cos²θ·(x·tanθ + yOffset)·v². Example: distance 2, yOffset
    /// 1, angle 0 and g 9.81 give v = 2·3.13·1 / √2 ≈ 4.43.
    /// </summary>
    float LaunchSpeed(float distance, float yOffset, float gravity, float angle)
    {

        float v2 = (distance * Mathf.Sqrt(gravity) * Mathf.Sqrt(1 / Mathf.Cos(angle))) / (Mathf.Sqrt((2 * distance * Mathf.Sin(angle)) + (2 * yOffset * Mathf.Cos(angle))));

        return v2;
    }

    /// <summary>
    /// Only one burst runs at a time: a running burst is stopped before the new one replaces it in
    /// TimeIE2.
    /// </summary>
    public void SubshootGun(float velocityFinal)
    {
        if (isShooting2 == true)
        {
            StopCoroutine(TimeIE2);
        }
        TimeIE2 = SubTimerRoutine(velocityFinal);
        StartCoroutine(TimeIE2);
    }

    /// <summary>
    /// Plays Idle once and latches Tempora, so later calls do nothing until a shot or TemporaShrimp
    /// clears the latch.
    /// </summary>
    public void StopMoving()
    {
        onMove = false;
        Debug.Log(onGround + "-" + isShooting + "-" + onSwitch + "-" + Tempora + "-" + Alive + "-" + Hurt);
        if (isShooting == false && Tempora == false && Alive == true && Hurt == false)
        {

            anim.Play("Idle");
            Tempora = true;
        }
    }

    /// <summary>
    /// Clears isShooting and stops the routine held in TimeIE.
    /// </summary>
    public void EndFire()
    {
        isShooting = false;
        StopCoroutine(TimeIE);
    }

    /// <summary>
    /// Stops the burst loop. Bullets already launched by SubshootBullet are unaffected.
    /// </summary>
    public void SubEndFire()
    {
        isShooting2 = false;
        StopCoroutine(TimeIE2);
    }

    /// <summary>
    /// Launches one SubshootBullet every Automatic seconds until SubEndFire or SubshootGun stops
    /// it. Every shot in the burst uses the same launch speed.
    /// </summary>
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

    /// <summary>
    /// Returns 2·aim − measured, which cancels the offset between the requested and measured angle.
    /// Facing right with a parent turned 10°: aim 25 measures 35, giving 15, which puts the world
    /// angle back at 25. Facing left, the measured angle is taken as 360 minus it: aim 25 with 335
    /// measured gives 25.
    /// </summary>
    public float CheckTrueAngles (float ShootAnglez, float aimAngle)
    {
        float truenum;
        float truenum2 = 0f;
        float ShootAnglefinal = 0f;

        if (facingRight == true)
        {
            truenum2 = ShootAnglez;
            truenum = aimAngle - truenum2;
            ShootAnglefinal = aimAngle + truenum;
            Debug.Log(ShootAnglefinal + "<<<<<<<<<<<<< : ");
        }

        if (facingRight == false)
        {
            truenum2 = Mathf.Abs(360 - ShootAnglez);
            truenum = aimAngle - truenum2;
            ShootAnglefinal = aimAngle + truenum;
        }

        return ShootAnglefinal;
    }

    /// <summary>
    /// Removes the component along planeNormal. With Vector2.up this zeroes y, so callers get
    /// horizontal distance from the magnitude.
    /// </summary>
    public static Vector2 ProjectVectorOnPlane(Vector2 planeNormal, Vector2 vector)
    {
        return vector - Vector2.Dot(vector, planeNormal) * planeNormal;
    }

    IEnumerator SubshootBullet(float velocityFinal)
    {

        GameObject arrow2 = null;
        GameObject arrow3 = null;

        Debug.Log(onMove + ">>>>>>>>>>>>>>>>>>>>>>>>><<<<<<<<<<");
        // Clears the Idle latch when the plane fires, so StopMoving can play Idle again
        // afterwards.
        if (onMove == false && onJumping == false && Alive == true && Hurt == false)
        {
            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>><<<<<<<<<<");
            Tempora = false;
        }
        if (onJumping == true && Alive == true && Hurt == false)
        {
            Tempora = false;
        }
        // Waits the shortest delay, which defers the spawn until after the current call.
        yield return new WaitForSeconds(0.0001f);

        Vector3 PositionMissille = firePos2.position;

        // Reads the turret's current world angle, so the shot follows whatever rotation AI3 last
        // set.
        ShootAngle = Mathf.Round(TurretAngle2.transform.eulerAngles.z);

        ShotAngle = ShootAngle;
        Debug.Log("AngleSHoooooot >>> " + ShootAngle);

        // Muzzle flash is parented to firePos2 at its origin with doubled scale and the shot's
        // angle.
        Nuzzle = Instantiate(Muzzle, PositionMissille, Quaternion.identity);
        Nuzzle.transform.SetParent(firePos2.transform, false);
        Nuzzle.transform.localPosition = new Vector3(0, 0, 0);
        Nuzzle.transform.localScale = new Vector3(2,2,2);
        Nuzzle.transform.eulerAngles = new Vector3(0, 0, ShotAngle);

        GameObject arrow = Instantiate(Bullet[2], PositionMissille, Quaternion.identity);
        // A fresh Rigidbody2D has mass 1 unless changed, so the impulse below equals the launch
        // velocity that LaunchSpeed computed.
        arrow.AddComponent<Rigidbody2D>();
        arrow.transform.eulerAngles = new Vector3(0, 0, ShotAngle);

        if (isTriden1 == true)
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
            // The sign of the speed follows the turret facing. Facing left, the bullet sprite is
            // also mirrored in x.
            length = Mathf.Abs(velocityFinal);
        }
        if (facingRight == false)
        {

            length = -Mathf.Abs(velocityFinal);
            arrow.transform.localScale = new Vector3(-arrow.transform.localScale.x, arrow.transform.localScale.y, arrow.transform.localScale.z);
        }

        if (isTriden1 == true)
        {
            if (facingRight == false)
            {
                arrow2.transform.localScale = new Vector3(-arrow2.transform.localScale.x, arrow2.transform.localScale.y, arrow2.transform.localScale.z);

                arrow3.transform.localScale = new Vector3(-arrow3.transform.localScale.x, arrow3.transform.localScale.y, arrow3.transform.localScale.z);
            }

            // Side bullets fly at length ± TridenGap1 along the same angle. Facing right with
            // velocity 4 and gap 1.5, they fly at 5.5 and 2.5. Facing left length is negative, so
            // +gap is the slower one.
            arrow2.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length + TridenGap1, 0, 0), ForceMode2D.Impulse);

            arrow3.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length - TridenGap1, 0, 0), ForceMode2D.Impulse);

            if (DestructBuild == false)
            {
                arrow2.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
                arrow3.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
            }
            if (DestructBuild == true)
            {
                arrow2.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
                arrow3.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
            }



            // Turret bullets carry the second stat set (PlayerAtk2 and the rest), while bombs
            // carry the first.
            BulletController bulletcontrol2 = arrow2.GetComponent<BulletController>();
            bulletcontrol2.LiveBullet = true;
            bulletcontrol2.SideBullet = SideBullet;
            bulletcontrol2.PlayerAtk = PlayerAtk2;
            bulletcontrol2.PlayerDmg = PlayerDmg2;
            bulletcontrol2.PlayerLuck = PlayerLuck2;
            bulletcontrol2.PlayerCrit = PlayerCrit2;

            BulletController bulletcontrol3 = arrow3.GetComponent<BulletController>();
            bulletcontrol3.LiveBullet = true;
            bulletcontrol3.SideBullet = SideBullet;
            bulletcontrol3.PlayerAtk = PlayerAtk2;
            bulletcontrol3.PlayerDmg = PlayerDmg2;
            bulletcontrol3.PlayerLuck = PlayerLuck2;
            bulletcontrol3.PlayerCrit = PlayerCrit2;
        }

        // The impulse direction combines TurretAngle's x and y rotation with the turret's world z
        // angle, applied to a vector of length speed along x.
        arrow.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length, 0, 0), ForceMode2D.Impulse);

        if (DestructBuild == false)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
        }
        if (DestructBuild == true)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
        }

        BulletController bulletcontrol = arrow.GetComponent<BulletController>();
        bulletcontrol.LiveBullet = true;
        bulletcontrol.SideBullet = SideBullet;

        bulletcontrol.PlayerAtk = PlayerAtk2;
        bulletcontrol.PlayerDmg = PlayerDmg2;
        bulletcontrol.PlayerLuck = PlayerLuck2;
        bulletcontrol.PlayerCrit = PlayerCrit2;



    }

    /// <summary>
    /// Clears Alive, which stops every firing path in AI2, AI3 and Ai1, and resets myAngle.
    /// Movement continues.
    /// </summary>
    public void StillAlive()
    {
        myAngle = 0f;
        Alive = false;
    }

    /// <summary>
    /// Clears the Idle latch so the next StopMoving can play Idle again.
    /// </summary>
    public void TemporaShrimp()
    {

        Tempora = false;

    }

    /// <summary>
    /// While Hurt is set, StopMoving will not play Idle and firing does not clear Tempora.
    /// </summary>
    public void Hurting()
    {
        Hurt = true;
    }

    /// <summary>
    /// Gives FaceSub a negative world x scale. The plane body's x scale is already negative when
    /// facingRightx is true, so the child's own sign is chosen to flip against it.
    /// </summary>
    void smoothLeft()
    {

        if (facingRightx == false)
        {
            Debug.Log("LEEEFTTTTTTTTTT");
            facingRight = false;

            Vector3 theScale = FaceSub.transform.localScale;

            theScale.x = -Mathf.Abs(theScale.x);

            FaceSub.transform.localScale = theScale;

        }
        if (facingRightx == true)
        {
            Debug.Log("LEEEFTTTTTTTTTT");
            facingRight = false;

            Vector3 theScale = FaceSub.transform.localScale;

            theScale.x = Mathf.Abs(theScale.x);

            FaceSub.transform.localScale = theScale;

        }

    }

    /// <summary>
    /// Gives FaceSub a positive world x scale, choosing the child's own sign against the body's
    /// mirrored scale in the same way as smoothLeft.
    /// </summary>
    void smoothRight()
    {

        if (facingRightx == false)
        {
            Debug.Log("RIGHTTTTTTTTTT");
            facingRight = true;

            Vector3 theScale = FaceSub.transform.localScale;

            theScale.x = Mathf.Abs(theScale.x);

            FaceSub.transform.localScale = theScale;

        }
        if (facingRightx == true)
        {
            Debug.Log("RIGHTTTTTTTTTT");
            facingRight = true;

            Vector3 theScale = FaceSub.transform.localScale;

            theScale.x = -Mathf.Abs(theScale.x);

            FaceSub.transform.localScale = theScale;

        }

    }

    /// <summary>
    /// Ends the hurt state and immediately tries to return to Idle through StopMoving.
    /// </summary>
    public void HurtingQe()
    {
        Hurt = false;
        StopMoving();
        Debug.Log("HURTINGQE");
    }

    /// <summary>
    /// Ex1 indexes the 18 Explode animators. Index 14 plays the booom clip, and every other index
    /// plays booob.
    /// </summary>
    public void ExplodeTank(int Ex1)
    {
        if (Ex1 == 14)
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
    /// Spawns a bomb (Bullet[GunId]) at firePos with angle 0. Callers pass 0, so the impulse is
    /// zero and the bomb falls from rest under its own body's gravity. The facing picks the Tick1
    /// or Tick2 animation and mirrors the sprite when heading left.
    /// </summary>
    IEnumerator shootBullet(float velocityFinal)
    {
        Debug.Log(onMove + ">>>>>>>>>>>>>>>>>>>>>>>>><<<<<<<<<<");
        if (onMove == false && onJumping == false && Alive == true && Hurt == false)
        {
            Tempora = false;
        }
        if (onJumping == true && Alive == true && Hurt == false)
        {
            Tempora = false;
        }
        yield return new WaitForSeconds(0.0001f);

        

        Vector3 PositionMissille = firePos.position;

        // Bombs ignore the turret angle and always spawn level.
        ShootAngle = 0f;

        ShotAngle = ShootAngle;
        

        GameObject arrow = Instantiate(Bullet[GunId], PositionMissille, Quaternion.identity);
        arrow.AddComponent<Rigidbody2D>();
        arrow.transform.eulerAngles = new Vector3(0, 0, ShotAngle);
        Animator banim = arrow.transform.GetComponent<Animator>();

        if (facingRightx == true)
        {
            banim.Play("Tick2");
            length = Mathf.Abs(velocityFinal);
            arrow.transform.localScale = new Vector3(arrow.transform.localScale.x, arrow.transform.localScale.y, arrow.transform.localScale.z);
        }
        if (facingRightx == false)
        {
            banim.Play("Tick1");
            length = -Mathf.Abs(velocityFinal);
            arrow.transform.localScale = new Vector3(-arrow.transform.localScale.x, arrow.transform.localScale.y, arrow.transform.localScale.z);
        }

        arrow.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler(new Vector3(TurretAngle.transform.rotation.eulerAngles.x, TurretAngle.transform.rotation.eulerAngles.y, ShotAngle)) * new Vector3(length, 0, 0), ForceMode2D.Impulse);

        if (DestructBuild == false)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = false;
        }
        if (DestructBuild == true)
        {
            arrow.GetComponent<Destructible2D.D2dColliderlessImpact>().enabled = true;
        }
        
        
        BulletController bulletcontrol = arrow.GetComponent<BulletController>();

        bulletcontrol.LiveBullet = true;
        bulletcontrol.SideBullet = SideBullet;

        // Bombs carry the first stat set, unlike turret bullets, which carry the second.
        bulletcontrol.PlayerAtk = PlayerAtk;
        bulletcontrol.PlayerDmg = PlayerDmg;
        bulletcontrol.PlayerLuck = PlayerLuck;
        bulletcontrol.PlayerCrit = PlayerCrit;
    }

    /// <summary>
    /// Bombing routine: every BombRapid seconds, if the nearest target is within 2 units in x and
    /// Alive holds, it drops one bomb. After limitBomb drops it rests restTimeLimit seconds; with
    /// the defaults that is three bombs 0.4 s apart, then a 2 s pause.
    /// </summary>
    IEnumerator AI2()
    {
        int CurrentTime = 0;
        int countBomb = 0;

        while (CurrentTime < 1)
        {
            GameObject camPlayer = FindClosestEnemy(activatedDistance);

            if (camPlayer != null && Alive == true)
            {
                float DistanceGap = Mathf.Abs(camPlayer.transform.position.x - transform.position.x);
                if (DistanceGap <= 2f)
                {
                    countBomb++;

                    StartCoroutine(shootBullet(0f));
                }
            }

            // The count rises only when a bomb drops, so the pause comes after limitBomb actual
            // drops, however many passes that takes.
            if(countBomb == limitBomb)
            {
                yield return new WaitForSeconds(restTimeLimit);
                countBomb = 0;
            }
            
            yield return new WaitForSeconds(BombRapid);
        }
    }

}
