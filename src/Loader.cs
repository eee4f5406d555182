/*
 * The Loader scene's script: it opens the scene that UserAccountManager.AssignScene named.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour {

	void Start () {
		SceneManager.LoadScene(UserAccountManager.NextScene);
	}
}
