using UnityEngine;
public class HitBomb : MonoBehaviour {

    private Animator anim;
    public int PlayerHp;
    public int PlayerDef;
    public int PlayerDmr;
    public int PlayerRes;
    public int PlayerAtk;
    public int PlayerDmg;
    public int PlayerLuck;
    public int PlayerCrit;

    private BulletController bulletControl;
	
	private HpLife HpCOntroller;
    public int Sides = 1;
    public bool Flesh = true;

    private bool LiveBullet = true;
	
	// Use this for initialization
	void Start () {
		HpCOntroller=GetComponent<HpLife>();
		anim = GetComponent<Animator>();
		HpCOntroller.WholeHp=PlayerHp;
		HpCOntroller.CurrentHp=PlayerHp;
		HpCOntroller.PlayerOn();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        bulletControl = other.GetComponent<BulletController>();

        if (other.gameObject.CompareTag("Bullet") && Sides != bulletControl.SideBullet)
        {
            float jarakBom = Mathf.Abs(other.transform.localPosition.x - transform.localPosition.x);
            if (LiveBullet)
            {
                float defP = 1f;
                defP = 1f;

                PlayerAtk = bulletControl.PlayerAtk;
                PlayerDmg = bulletControl.PlayerDmg;
                PlayerLuck = bulletControl.PlayerLuck;
                PlayerCrit = bulletControl.PlayerCrit;
                float hitAtk = PlayerAtk - ((PlayerDef / 2) + PlayerDmr);
                float hitDmg = hitAtk + PlayerDmg;
                int critX = 0;
                float hitWhole = 0;
                if (Flesh)
                {
                    hitWhole = hitAtk;
                }
                if (!(Flesh))
                {
                    hitWhole = PlayerDmg;
                }
                int hitwholes = (int)hitWhole;
                if (hitwholes <= 0)
                {
                    hitwholes = 1;
                }
				hitwholes=hitwholes;
                HpCOntroller.HpDamagex(hitwholes, critX);
            }

        }
    }

}
