/*
 * Caps the body's speed at maxSpeed every frame and keeps its direction, so a velocity of (3, 4)
 * becomes (0.6, 0.8).
 */
using UnityEngine;

public class LimitRotation : MonoBehaviour {

	private bool grounded;
	private Rigidbody2D rb;
	private float MinClamp = -0.3f;
	private float MaxClamp= 0.3f;
	float maxSpeed = 1f;

	void Start () {
		rb = GetComponent<Rigidbody2D>();
	}
	
	void Update () {
		if (rb.velocity.magnitude > maxSpeed) {
			rb.velocity = Vector3.ClampMagnitude (rb.velocity, maxSpeed);
		}
	}
}
