/*
 * Tracks one unit's hit points and displays them through a fill bar and a name label colored by
 * Colorxx, a one-time level medal, and floating damage or heal numbers placed under BaseDamage.
 * HpDamagex lowers HP, plays a random hurt or die sound and animation, and calls the controller
 * that matches the unit's kind flags. That is PlayerController for a real player, AiEnemy for
 * other non-vehicle units, and AiTankEnemy, PlaneAi or AiTruck for vehicles. The owner sets
 * WholeHp and CurrentHp and calls PlayerOn before hits arrive, as HitBomb does.
 */
using UnityEngine;
using UnityEngine.UI;

public class HpLife : MonoBehaviour
{
	
	/// <summary>
	/// One medal prefab per band of ten levels; PlayerOn picks one by ClevelX.
	/// </summary>
	public GameObject[] Medalion=new GameObject[5];
	public GameObject MyFace;
	
	public bool playerReal;
	public bool tank;
	public bool Xplane;
	public bool Truck;
	
	public GameObject MedalLoc;
	
	private IconFace PlayerFace;
	
	public string NameTag=string.Empty;
	public int ClevelX=0;
	public int Colorxx=1;
    public Text NameChar;

	/// <summary>
	/// Keeps PlayerOn from spawning the medal more than once, even if it is called again.
	/// </summary>
	private bool GoUpdate=true;


    public Image HpFill;
    public float WholeHp;
    public float CurrentHp;
	private float SpPercent;

    public GameObject Mouth;
    private Animator anim;
    private Animator mouthAnim;
	
	public GameObject BaseDamage;
    public GameObject PrefabDamage;
	public GameObject PrefabDamage2;
    public GameObject PrefabHeal;
    GameObject DamagePrefab;

    public float MyPowValue;
    private float PowValueWhole = 10000;
    private AudioSource SourceAudio;
	
	/// <summary>
	/// Both arrays need four clips, because HpDamagex picks its index with Random.Range(0, 4),
	/// which yields 0 to 3.
	/// </summary>
	public AudioClip[] AudioHurt=new AudioClip[4];
	public AudioClip[] AudioDie=new AudioClip[4];
	
    // Use this for initialization
    void Start()
    {
        SourceAudio = GetComponent<AudioSource>();
        NameChar.text = NameTag;
        anim = GetComponent<Animator>();
        // Only non-vehicle units have a mouth animator, and HpDamagex plays Grr under the same
        // condition.
        if (!tank && !Xplane && !Truck)
        {
            mouthAnim = Mouth.GetComponent<Animator>();
        }
    }


    public void PlayerOn()
    {
        SpPercent = CurrentHp / WholeHp;
		Debug.Log(">>>>>>>>>>>>>NAMETAG>>>>>>>>"+SpPercent);
        NameChar.text = NameTag;
        HpFill.fillAmount = SpPercent;
        // Colorxx 1 is blue, 2 is red and 3 is green; any other value keeps the bar's and label's
        // current colors.
        if (Colorxx == 1)
        {
            HpFill.color = new Color(0f, 0f, 1f, 1f);
            NameChar.color = new Color(0f, 0f, 1f, 1f);
        }
        if (Colorxx == 2)
        {
            HpFill.color = new Color(1f, 0f, 0f, 1f);
            NameChar.color = new Color(1f, 0f, 0f, 1f);
        }
        if (Colorxx == 3)
        {
            HpFill.color = new Color(0f, 1f, 0f, 1f);
            NameChar.color = new Color(0f, 1f, 0f, 1f);
        }
		
		// A ClevelX of 0 or less shows no medal.
		if(GoUpdate && ClevelX>0){
		
			// Bands: 1–10 give index 0, 11–20 give 1, and so on up to 41–50 giving 4. For example,
			// level 23 picks index 2, and levels above 50 stay at 0.
			int medalIndex=0;
			if(ClevelX>=1 && ClevelX<=10){
				medalIndex=0;
			}
			if(ClevelX>=11 && ClevelX<=20){
				medalIndex=1;
			}
			if(ClevelX>=21 && ClevelX<=30){
				medalIndex=2;
			}
			if(ClevelX>=31 && ClevelX<=40){
				medalIndex=3;
			}
			if(ClevelX>=41 && ClevelX<=50){
				medalIndex=4;
			}
			GameObject toInstantiate = Instantiate(Medalion[medalIndex], new Vector3(0,0,0), transform.rotation);
			toInstantiate.transform.SetParent(MedalLoc.transform, false);
			// The medal prefab must have children named Shadow and Number, each with a Text
			// component.
			toInstantiate.transform.Find("Shadow").GetComponent<Text>().text=ClevelX.ToString();
			toInstantiate.transform.Find("Number").GetComponent<Text>().text=ClevelX.ToString();
			GoUpdate=false;
		}
		
    }


    public void HpDamagex(int Damage, int CRT)
    {
        // A unit at 0 HP ignores further hits, so death handling doesn't repeat unless HpHeal
        // raises HP again.
        if (CurrentHp > 0)
        {
            CurrentHp = CurrentHp - Damage;
            // HP is clamped at 0 so the fill never goes negative, but the popup still shows the
            // full Damage value.
            if (CurrentHp < 0)
            {
                CurrentHp = 0;
            }
            SpPercent = CurrentHp / WholeHp;
            HpFill.fillAmount = SpPercent;
            DamagePrefab = PrefabDamage;
            if (CRT == 1)
            {
                DamagePrefab = PrefabDamage2;
            }
            GameObject toInstantiate = Instantiate(DamagePrefab, new Vector3(0, 0, 0), transform.rotation);
            toInstantiate.transform.SetParent(BaseDamage.transform, false);
            HpDamage hpDamage = toInstantiate.GetComponent<HpDamage>();
            hpDamage.DamageKit(Damage);

            int soundIndex = Random.Range(0, 4);
            // Random.Range with int bounds excludes the upper bound, so this is 1 or 2 and plays
            // Die1 or Die2.
            int dieNumber = Random.Range(1, 3);
            if (CurrentHp <= 0)
            {
				SourceAudio.PlayOneShot(AudioDie[soundIndex]);
                anim.Play("Die"+dieNumber);
                // The kind flags decide which controller is told. The player branch also passes
                // the final hit to the face icon.
                if (playerReal && !tank && !Truck && !Xplane)
                {
                    PlayerController fc = gameObject.GetComponent<PlayerController>();
                    fc.StillAlive();
					
                    // Every death branch retags the object as Die.
                    gameObject.tag = "Die";
                    PlayerFace = MyFace.GetComponent<IconFace>();
                    PlayerFace.HpDamagex(Damage);
                }
                if (!playerReal && !tank && !Xplane && !Truck)
                {
                    AiEnemy fc = gameObject.GetComponent<AiEnemy>();
                    fc.StillAlive();
                    gameObject.tag = "Die";
                }
				
				if(tank){
					AiTankEnemy fc = gameObject.GetComponent<AiTankEnemy>();
                    fc.StillAlive();
					Debug.Log("ALIVE "+fc.Alive);
                    gameObject.tag = "Die";
				}
				if(Xplane){
					PlaneAi fc = gameObject.GetComponent<PlaneAi>();
                    fc.StillAlive();
                    gameObject.tag = "Die";
					fc.PlaneDied();
				}
				if(Truck){
					AiTruck fc = gameObject.GetComponent<AiTruck>();
                    fc.StillAlive();
					Debug.Log("ALIVE "+fc.Alive);
                    gameObject.tag = "Die";
				}
            }
            // Survivors play a hurt clip and notify their controller. Vehicles also play the Hurt2
            // animation, and non-vehicles play the mouth's Grr.
            if (CurrentHp > 0)
            {
				SourceAudio.PlayOneShot(AudioHurt[soundIndex]);
                if (playerReal && !tank && !Truck && !Xplane)
                {
                    PlayerController fc = gameObject.GetComponent<PlayerController>();
                    fc.TemporaShrimp();
                    fc.Hurting();	
                    PlayerFace = MyFace.GetComponent<IconFace>();
                    PlayerFace.HpDamagex(Damage);
                }
				
                if (!playerReal && !tank && !Xplane && !Truck)
                {
                    AiEnemy fc = gameObject.GetComponent<AiEnemy>();
                    fc.TemporaShrimp();
                    fc.Hurting();
                }
                if (tank)
                {
                    AiTankEnemy fc = gameObject.GetComponent<AiTankEnemy>();
                    fc.TemporaShrimp();
                    fc.Hurting();
					anim.Play("Hurt2");
                }
				if (Xplane)
                {
                    PlaneAi fc = gameObject.GetComponent<PlaneAi>();
                    fc.TemporaShrimp();
                    fc.Hurting();
					anim.Play("Hurt2");
                }
				if (Truck)
                {
                    AiTruck fc = gameObject.GetComponent<AiTruck>();
                    fc.TemporaShrimp();
                    fc.Hurting();
					anim.Play("Hurt2");
                }
                if (!tank && !Xplane && !Truck)
                {
                    mouthAnim.Play("Grr");
                }

            }
        }
    }
	
	
	/// <summary>
	/// Unlike HpDamagex, there is no HP &gt; 0 check here, so a unit at 0 HP also gains HP.
	/// </summary>
	public void HpHeal(){
		// Heals a quarter of WholeHp, truncated: a WholeHp of 150 heals 37. HP is capped at
		// WholeHp, but the popup still shows 37.
		int heal=(int)(WholeHp*0.25f);
		CurrentHp=CurrentHp+heal;
		if(CurrentHp>WholeHp)
		{
			CurrentHp=WholeHp;
		}
		SpPercent = CurrentHp / WholeHp;
		HpFill.fillAmount = SpPercent;
		GameObject toInstantiate = Instantiate(PrefabHeal, new Vector3(0, 0, 0), transform.rotation);
		toInstantiate.transform.SetParent(BaseDamage.transform, false);
		HpDamage hpDamage = toInstantiate.GetComponent<HpDamage>();
		hpDamage.HealKit(heal);
	}
	
	public void DestroyObjectPlayer()
    {
        Destroy(gameObject);
    }
}
