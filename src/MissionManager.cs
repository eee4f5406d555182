/*
 * Shows one mission entry and lets the player start it. LoadMision creates the number, status text
 * and status icon chosen by MissionId and StatusId under three anchor objects. For status 0 or 2,
 * Start wires the object's Button to gotoToStage, which records a scene name and loads "Loader".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionManager : MonoBehaviour {
	public AudioClip SoundsButton1;
	public AudioClip SoundsButton2;
	AudioSource Audio;
	public GameObject NumberPos;
	public GameObject TextPos;
	public GameObject IconPos;


	//ステータス(0=未挑戦 1=クリア 2=ゲームオーバー)
	public int MissionId = 1;
	/// <summary>
	/// Indexes MStatusText and MStatusIcon, so it must be 0 to 2.
	/// </summary>
	public int StatusId = 1;

	public GameObject[] Number = new GameObject[25];
	public GameObject[] MStatusIcon = new GameObject[3];
	public GameObject[] MStatusText = new GameObject[3];

	/// <summary>
	/// Only indexes 1 to 3 are filled, so typeMode must stay in that range.
	/// </summary>
	public string[] ModeName = new string[5];
	public int typeMode = 1;

	// Use this for initialization
	void Start () {
		Audio = GetComponent<AudioSource>();

		ModeName[1] = "Stage";
		ModeName[2] = "Lone";
		ModeName[3] = "Survivor";

		// A cleared mission (status 1) gets no click listener.
		if (this.StatusId == 0 || this.StatusId == 2) {
			UnityEngine.UI.Button button = this.GetComponent<UnityEngine.UI.Button> ();
			if(button != null) {
				button.onClick.AddListener(() => { 
					this.gotoToStage();
				});
			}
		}
	}

	public void LoadMision(){
		//数値
		GameObject g = Instantiate (
			Number[MissionId], 
			new Vector3 (0, 0), 
			this.transform.rotation
		);
		// Passing false keeps the prefab's local layout relative to the anchor.
		g.transform.SetParent(this.NumberPos.transform, false);

		//ステータス
		g = Instantiate (
			MStatusText[StatusId], 
			new Vector3 (0, 0), 
			this.transform.rotation
		);
		g.transform.SetParent(this.TextPos.transform, false);

		//ステータスアイコン
		g = Instantiate (
			MStatusIcon[StatusId], 
			new Vector3 (0, 0), 
			this.transform.rotation
		);
		g.transform.SetParent(this.IconPos.transform, false);

	}

	public void gotoToStage() {
		Audio.PlayOneShot (SoundsButton2);
		AdsManager.Instance.DestroyBanner();
		// For example, typeMode 2 with MissionId 5 gives "Lone_5".
		UserAccountManager.AssignScene ("" + ModeName[typeMode] + "_" + MissionId);
		SceneManager.LoadScene("Loader");
	}
}
