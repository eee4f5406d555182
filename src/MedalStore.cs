/*
 * Holds a Text reference for a price display; Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedalStore : MonoBehaviour {

	public Text Pricez;

	// Use this for initialization
	void Start () {

	}

}
