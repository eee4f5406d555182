/*
 * Scrolls the object leftward from its start position and jumps back by scrollOffset each time it
 * has moved that far, so the background loops.
 */
using UnityEngine;

public class BackgroundMoveScript : MonoBehaviour {



	[Range(1f,20f)]
	public float scrollSpeed = 1f;           
	public  float scrollOffset;
	private Vector2 startPos;                 
	private float newPos;                     

	// Use this for initialization
	void Start () 
{
		startPos = transform.position;
}

	// Update is called once per frame
	void Update () 
{
		newPos = -Mathf.Repeat(Time.time * scrollSpeed, scrollOffset);
		
		transform.position = startPos + Vector2.right * newPos;

}
}
