/*
 * Runs the splash sequence: it fades BlackImpact from opaque to clear, pauses, then fades back to
 * opaque. With no save, or a save whose Reset is 0, it queues CharacterNew. With Reset 1 it passes
 * the save to UserAccountManager and queues MainMenu. Either way it then loads Loader.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class BlackI : MonoBehaviour {

	public GameObject BlackImpact;
	/// save all variable needed
	private Game loadedGame;
	private string saveGameName = "MySave";

	// Use this for initialization
	void Start () 
	{
		
		StartCoroutine (ToStartRound());
		// Loading after StartCoroutine is fine, because the coroutine reads loadedGame only after
		// both fades.
		loadedGame = SaveLoad.Load();
	}
	void Awake()
	{
		// Set in Awake so the sprite is fully opaque before the first fade step.
		BlackImpact.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
	}

	IEnumerator ToStartRound()
	{
		float CurrentTime= 1;
		float CurrentTime2=0;
		float Step = 0.01f;
		
		while (CurrentTime >= 0) {
			yield return new WaitForSeconds(Step);
			CurrentTime-=Step;
			BlackImpact.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,CurrentTime);
		}
		yield return new WaitForSeconds (0.5f);
		
		while (CurrentTime2 <= 1) {
			yield return new WaitForSeconds(Step);
			CurrentTime2+=Step;
			Debug.Log (CurrentTime);
			BlackImpact.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,CurrentTime2);
		}
		yield return new WaitForSeconds (0.5f);
		
		if (loadedGame == null) {
			UserAccountManager.AssignScene("CharacterNew");
			SceneManager.LoadScene("Loader");
		} else if(loadedGame != null)
		{
			if(loadedGame.Reset==0)
			{
				Debug.Log ("RESET WHYYYYYYYYYYYYYYYYYYYY");
				UserAccountManager.AssignScene("CharacterNew");
				SceneManager.LoadScene("Loader");
			}
			else if(loadedGame.Reset==1)
			{
				UserAccountManager.AssignValue(loadedGame);
				UserAccountManager.AssignScene("MainMenu");
				SceneManager.LoadScene("Loader");
			}
		}
		
	}

}
