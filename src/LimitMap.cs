/*
 * Copies the inspector bounds into static fields on Start so other code can read them; before
 * Start they are zero.
 */
using UnityEngine;

public class LimitMap : MonoBehaviour {

	public static LimitMap instance;

	public static float MaxLeft;
	public static float MaxRight;
	public static float MaxUp;
	public static float MaxDown;

	public float MaxLeftz;
	public float MaxRightz=30f;
	public float MaxUpz=10f;
	public float MaxDownz=1f;

	void Start () {
		MaxLeft=MaxLeftz;
		MaxRight=MaxRightz;
		MaxUp=MaxUpz;
		MaxDown=MaxDownz;
	}
}
