/*
 * Floating number popup that removes itself after its animation plus delay, showing damage as -N
 * and heals as +N.
 */
using UnityEngine;
using UnityEngine.UI;

public class HpDamage : MonoBehaviour
{
	public Text DamageText;
	public float delay;
	
	void Start(){
		Destroy(gameObject, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + delay);
	}

	public void DamageKit(int damage){
		DamageText.text="-"+damage.ToString();
	}
	public void HealKit(int damage){
		DamageText.text="+"+damage.ToString();
	}
	
}
