/*
 * Turns a bullet trigger hit into damage on the unit's HpLife, and at Start seeds HpLife with
 * PlayerHp.
 */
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
	
	private HpLife HpController;
    /// <summary>
    /// The side this unit belongs to; bullets whose SideBullet equals it do no damage.
    /// </summary>
    public int Sides = 1;
    /// <summary>
    /// Flesh targets take attack minus defense, while non-flesh targets take the bullet's flat
    /// PlayerDmg instead.
    /// </summary>
    public bool Flesh = true;

    private bool LiveBullet = true;
	
	// Use this for initialization
	void Start () {
		HpController=GetComponent<HpLife>();
		anim = GetComponent<Animator>();
		// Whole and current HP both start at PlayerHp, which GameManager fills in its Awake for
		// the player.
		HpController.WholeHp=PlayerHp;
		HpController.CurrentHp=PlayerHp;
		HpController.PlayerOn();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        bulletControl = other.GetComponent<BulletController>();

        // CompareTag is checked first, so colliders without the Bullet tag never read
        // bulletControl, which may be null for them.
        if (other.gameObject.CompareTag("Bullet") && Sides != bulletControl.SideBullet)
        {
            if (LiveBullet)
            {
                PlayerAtk = bulletControl.PlayerAtk;
                PlayerDmg = bulletControl.PlayerDmg;
                PlayerLuck = bulletControl.PlayerLuck;
                PlayerCrit = bulletControl.PlayerCrit;
                // Def/2 is integer division: an attack of 50 against Def 21 and Dmr 5 gives 50 -
                // (10 + 5) = 35.
                float hitAtk = PlayerAtk - ((PlayerDef / 2) + PlayerDmr);
                // critX stays 0, so these hits use HpLife's normal damage popup.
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
                // Every hit does at least 1 damage, even when defense exceeds attack.
                if (hitwholes <= 0)
                {
                    hitwholes = 1;
                }
                HpController.HpDamagex(hitwholes, critX);
            }

        }
    }

}
