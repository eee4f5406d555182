/*
 * Steers a 2D body: the horizontal axis turns it each frame by axis times angularSpeed degrees,
 * and each physics step pushes it forward along its up direction at moveSpeed.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


public class JoyCon : MonoBehaviour {

	private float rotationX;
	private Rigidbody2D rb;

	[SerializeField] private float moveSpeed = 15f;
	[SerializeField] float angularSpeed = 2f;

	void Start () {
		rb = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("ROTATIONX: " + rotationX);
		rotationX=CrossPlatformInputManager.GetAxis ("Horizontal");
		transform.Rotate (0, 0 , rotationX * angularSpeed);
	}

	void FixedUpdate(){
		rb.velocity = transform.up * moveSpeed;
	}

}
