/*
 * Exit-confirmation panel for a mission: it is hidden on Awake, and GoExit records MainMenu as the
 * next scene through UserAccountManager, then loads Loader.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ExitMission : MonoBehaviour
{
    public GameObject ExitPanel;

    void Awake ()
    {
        HideExit();
    }

    void Start ()
    {
    }
	
	public void ShowExit(){
		ExitPanel.SetActive(true);
	}
	public void HideExit(){
		ExitPanel.SetActive(false);
	}
	
	public void GoExit(){
		UserAccountManager.AssignScene("MainMenu");
		SceneManager.LoadScene("Loader");
	}
	
	
	
}
