/*
 * Hides the three female items when UserAccountManager.Gender is 1 and the three male items when
 * it is 2; any other value leaves all six shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenderItem : MonoBehaviour {

	public GameObject Male1;
	public GameObject Male2;
	public GameObject Male3;
	
	public GameObject FMale1;
	public GameObject FMale2;
	public GameObject FMale3;
	
	void Start(){
	
		if(UserAccountManager.Gender==1){
			FMale1.SetActive(false);
			FMale2.SetActive(false);
			FMale3.SetActive(false);
		}else if(UserAccountManager.Gender==2){
			Male1.SetActive(false);
			Male2.SetActive(false);
			Male3.SetActive(false);
		}
	}
	
}
