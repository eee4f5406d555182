/*
 * Destroys its object after the current Animator state's length plus delay.
 */
using UnityEngine;

public class DestroyMuzzle : MonoBehaviour
{
	public float delay;

    void Start ()
    {
        Destroy(gameObject, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + delay);
    }
}
