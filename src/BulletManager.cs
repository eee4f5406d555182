/*
 * Destroys its object once the count of whole-second waits reaches delay's whole part; since the
 * check follows each wait, delay 3 takes four seconds.
 */
using UnityEngine;
using System.Collections;

public class BulletManager : MonoBehaviour {

	public float delay;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (ShootDelay ());
	}

	IEnumerator ShootDelay()
	{
		int CurrentTime =0;

			while (delay >= CurrentTime) {
				yield return new WaitForSeconds (1);
				if((int)delay==CurrentTime){
				Destroy (gameObject);
				}
				CurrentTime++;
			}
	}

}
