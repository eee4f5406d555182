/*
 * Runs one mission scene and decides when it ends in victory or defeat. Start hides both result
 * boards, names the modes, and launches two coroutines side by side. UpdateRoutine polls about
 * once a second, spawns waves on a timer and checks win and loss rules chosen by typeMode and
 * MissionId. textRoutine shows the opening messages for the mission. Both coroutines write the
 * same Boardz and BoardzText, and the shared GameOver flag stops any further checks once an end
 * routine has been chosen. Victory and LoneVictory update and save progress and medals, DefeatB
 * only tears the scene down, and the button methods pick the next scene and go through "Loader".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every GameObject and Text field must be wired in the Inspector for the mission that uses it,
/// since the routines call SetActive or set text on them without null checks.
/// </summary>
public class MissionHero : MonoBehaviour {
    /// <summary>
    /// Hidden by every end routine so that only the result board stays on screen.
    /// </summary>
    public GameObject Canvass;
    /// <summary>
    /// Tested with Unity's == null, so a destroyed player counts as null and triggers defeat. Its x
    /// position also drives the move-to-a-point goals of some missions.
    /// </summary>
    public GameObject MyPlayer;
	public GameObject GameOverBoard;
	public GameObject VictoryBoard;

    /// <summary>
    /// Message board shared by both coroutines. Each message is set and later hidden by timed
    /// waits.
    /// </summary>
    public GameObject Boardz;
    public Text BoardzText;

    public GameObject BGMusic;
    /// <summary>
    /// Shown on the first win of the furthest mission reached, which is worth 5 medals. Medal1 is
    /// shown on a replay win, which is worth 1.
    /// </summary>
    public GameObject Medal5;
    public GameObject Medal1;

    /// <summary>
    /// Waves are scene objects that UpdateRoutine activates once SecondsPass passes each threshold
    /// of a mission. FindGameObjectWithTag ignores inactive objects, so enemies in a wave that is
    /// not yet active do not count as alive.
    /// </summary>
    public GameObject Wave1;
    public GameObject Wave2;
    public GameObject Wave3;
    public GameObject Wave4;
    public GameObject Wave5;
    public GameObject Wave6;
    public GameObject Wave7;

    /// <summary>
    /// Activated in stage mission 10 once the player has pulled back to x &lt;= 126.
    /// </summary>
    public GameObject friendArmy;

    /// <summary>
    /// Disabled when the retreat order fires in stage missions 10 and 13.
    /// </summary>
    public GameObject Block1;
    public GameObject Block2;
    public GameObject Block3;

    /// <summary>
    /// Targets of lone mission 2. The mission is won only when both have been destroyed, which
    /// Unity reports as == null.
    /// </summary>
    public GameObject Condition1;
    public GameObject Condition2;

    /// <summary>
    /// Set to true before the wait that comes ahead of any end routine. Every check in
    /// UpdateRoutine requires it to be false, so only one end routine is chosen.
    /// </summary>
    bool GameOver;
    /// <summary>
    /// Picks the win rules and the messages, and is compared with the saved progress to award
    /// medals.
    /// </summary>
    public int MissionId;
    /// <summary>
    /// It is also the index into ModeName when NextMission builds a scene name.
    /// </summary>
    public int typeMode=1; // 1 = stage , 2= lone survivor, 3 = survivor
    /// <summary>
    /// Only indexes 1 to 3 are filled in Start. Index 0 and index 4 stay null.
    /// </summary>
    public string[] ModeName= new string[5];
    // Use this for initialization
    void Start () {
        // The names must be in place before NextMission runs, because they form the prefix of the
        // next scene's name.
        ModeName[1] = "Stage";
        ModeName[2] = "Lone";
        ModeName[3] = "Survivor";
        // Both result boards start hidden, and only the end routines show one of them.
        GameOverBoard.SetActive(false);
		VictoryBoard.SetActive(false);
		// The two coroutines run at the same time, and neither waits for the other.
		StartCoroutine(UpdateRoutine());
        StartCoroutine(textRoutine());
	}

   
    /// <summary>
    /// Unlike ExitMission and NextMission, this does not call AssignScene first, so Loader gets no
    /// new target from here.
    /// </summary>
    public void RepeatMission()
    {
        SceneManager.LoadScene("Loader");
    }
    public void ExitMission() {
		// Stores the target scene for Loader, then loads Loader itself.
		UserAccountManager.AssignScene("MainMenu");
		SceneManager.LoadScene("Loader");
	}

	/// <summary>
	/// Builds the scene name from the mode name and the next id. For example, typeMode 1 and
	/// MissionId 3 give "Stage_4", and typeMode 2 and MissionId 7 give "Lone_8".
	/// </summary>
	public void NextMission() {
        int nextMissionId = MissionId+1;
		UserAccountManager.AssignScene(ModeName[typeMode] + "_"+ nextMissionId.ToString());
        SceneManager.LoadScene("Loader");
	}

	/// <summary>
	/// Polls the mission state in a loop that waits one second at the end of every pass.
	/// CurrentTime is never changed inside the loop, so it keeps running for as long as the
	/// coroutine lives, even after GameOver. Inside a pass, the defeat check comes first, then the
	/// lone-mode rules, then the stage-mode rules. Some branches wait inside the pass, so a pass
	/// can take longer than one second.
	/// </summary>
	IEnumerator UpdateRoutine() {
        // 1 until the one-time alert of stage missions 1 and 2 has been shown, then 2, so the
        // alert appears only once.
        int statuss = 1;
        int CurrentTime = 0;
        // Counts loop passes rather than real seconds. Waits taken inside a pass delay the next
        // count. For example, in stage mission 10 the 15 seconds of retreat messages all fall
        // inside one pass, so wave 5 arrives at pass 130, which is well after 130 real seconds.
        int SecondsPass = 0;
        // Becomes true once the last wave of a timed mission has been activated. Only then is an
        // empty "Enemy" search taken as a win, so the pauses between waves cannot end the mission
        // early.
        bool Verdict = false;
        // Makes sure the retreat order in stage missions 10 and 13 is given only once.
        bool boardzz = false;
        while (CurrentTime < 1)
        {
            SecondsPass++;
            // The player object is gone, so the mission is lost. GameOver is set before the
            // one-second wait, so the later checks in this pass, and in all later passes, are
            // skipped.
            if (MyPlayer == null
                && GameOver == false) {
                GameOver = true;
				yield return new WaitForSeconds(1.0f);
				DefeatB();
			}
            // Lone-mode win rules. They apply only while the player is alive and no end has been
            // chosen.
            if (MyPlayer != null
                && typeMode == 2 && GameOver == false) {
                if (MissionId == 1) {
                    // FindGameObjectWithTag returns null when no active object has the tag, so
                    // null here means no enemy is left.
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null) {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        LoneVictory();
                    }
                }
                if (MissionId == 2 && Condition1 == null && Condition2==null)
                {
                    GameOver = true;
                    yield return new WaitForSeconds(1.0f);
                    LoneVictory();
                }
                if (MissionId == 3)
                {
                    GameObject gos=GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null) {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        LoneVictory();
                    }
                }
                if (MissionId == 4)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        LoneVictory();
                    }
                }
                if (MissionId == 5)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        LoneVictory();
                    }
                }
                if (MissionId == 6 || MissionId == 7)
                {
                    // Lone missions 6 and 7 are won by crossing x > 180. This is the only win here
                    // that calls its end routine without waiting first.
                    if (MyPlayer.transform.position.x > 180) {

                        GameOver = true;
                        LoneVictory();
                    }
                }
            }
                // Stage-mode win rules. When typeMode is 3, neither rule block runs, so only the
                // defeat check applies.
                if (typeMode == 1 && MyPlayer != null
                && GameOver == false)
            {
                if (MissionId == 1)
                {
                    // Shown once, when the player first passes x = 40. The 15-second wait holds up
                    // this pass, so the enemy check below runs only after it.
                    if (MyPlayer.transform.position.x > 40 && statuss == 1)
                    {
                        statuss = 2;
                        // textRoutine also writes Boardz and BoardzText, so a message shown here
                        // can be replaced or hidden by textRoutine while this wait runs.
                        Boardz.SetActive(true);
                        BoardzText.text = "TAKE COVER!!! Behind Tank!!!";
                        yield return new WaitForSeconds(15.0f);
                        BoardzText.text = string.Empty;
                        Boardz.SetActive(false);
                    }
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 2)
                {
                    if (MyPlayer.transform.position.x > 85 && statuss == 1)
                    {
                        statuss = 2;
                        Boardz.SetActive(true);
                        BoardzText.text = "Watch out for Sniper!!! Take Cover!!! Behind Tank!!!";
                        yield return new WaitForSeconds(10.0f);
                        BoardzText.text = string.Empty;
                        Boardz.SetActive(false);
                    }
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 3)
                {
                    
                    // The thresholds are cumulative. Each later pass calls SetActive(true) again
                    // on waves that are already active, which changes nothing.
                    if (SecondsPass >= 15)
                    {
                        Wave2.SetActive(true);
                    }
                    if (SecondsPass >= 40)
                    {
                        Wave3.SetActive(true);
                        // Wave 3 is the last wave of this mission, so from now on an empty "Enemy"
                        // search means the mission is won.
                        Verdict = true;
                    }
                    
                    if (Verdict == true)
                    {
                        GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                        if (gos == null)
                        {
                            GameOver = true;
                            yield return new WaitForSeconds(1.0f);
                            Victory();
                        }
                    }
                }
                if (MissionId == 4)
                {
                    
                    if (SecondsPass >= 30)
                    {
                        Wave2.SetActive(true);
                    }
                    if (SecondsPass >= 50)
                    {
                        Wave3.SetActive(true);
                    }
                    if (SecondsPass >= 70)
                    {
                        Wave4.SetActive(true);
                        // For mission 4 the last wave is wave 4, at pass 70. Missions 5 and 21 use
                        // the same pattern with their own thresholds.
                        Verdict = true;
                    }

                    
                    if (Verdict == true)
                    {
                        GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                        if (gos == null)
                        {
                            GameOver = true;
                            yield return new WaitForSeconds(1.0f);
                            Victory();
                        }
                    }
                }
                if (MissionId == 5)
                {
                    if (SecondsPass >= 10)
                    {
                        Wave2.SetActive(true);
                    }
                    if (SecondsPass >= 35)
                    {
                        Wave3.SetActive(true);
                    }
                    if (SecondsPass >= 50)
                    {
                        Wave4.SetActive(true);
                        Verdict = true;
                    }


                    if (Verdict == true)
                    {
                        GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                        if (gos == null)
                        {
                            GameOver = true;
                            yield return new WaitForSeconds(1.0f);
                            Victory();
                        }
                    }
                }
                // Missions 6 to 8 have no timed waves. They are won as soon as no active "Enemy"
                // object is found.
                if (MissionId == 6)
                { 
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 7)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 8)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                // Mission 9 releases six more waves, every 25 to 35 passes, up to wave 7 at pass
                // 180. Only after that can the empty-enemy win happen.
                if (MissionId == 9)
                {
                    if (SecondsPass >= 25)
                    {
                        Wave2.SetActive(true);
                    }
                    if (SecondsPass >= 60)
                    {
                        Wave3.SetActive(true);
                    }
                    if (SecondsPass >= 90)
                    {
                        Wave4.SetActive(true);
                    }
                    if (SecondsPass >= 120)
                    {
                        Wave5.SetActive(true);
                    }
                    if (SecondsPass >= 150)
                    {
                        Wave6.SetActive(true);
                    }
                    if (SecondsPass >= 180)
                    {
                        Wave7.SetActive(true);
                        Verdict = true;
                    }

                    if (Verdict == true)
                    {
                        GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                        if (gos == null)
                        {
                            GameOver = true;
                            yield return new WaitForSeconds(1.0f);
                            Victory();
                        }
                    }
                }
                if (MissionId == 10)
                {
                    if (SecondsPass >= 20)
                    {
                        Wave2.SetActive(true);
                    }
                    if (SecondsPass >= 40)
                    {
                        Wave3.SetActive(true);
                    }
                    if (SecondsPass >= 80)
                    {
                        // At pass 80, wave 4 arrives and the retreat order fires once. Each
                        // "Player"-tagged object that has an AiEnemy gets RetreatToLeft set on it.
                        // If it has no AiEnemy but has an AiTankEnemy, that one gets the flag
                        // instead. Objects with neither component are left alone.
                        Wave4.SetActive(true);
                        if (boardzz==false)
                        {
                            boardzz = true;
                            GameObject[] gos = GameObject.FindGameObjectsWithTag("Player");
                            foreach (GameObject v in gos)
                            {
                                if (v.GetComponent<AiEnemy>() != null)
                                {
                                    v.GetComponent<AiEnemy>().RetreatToLeft = true;
                                }
                                else if (v.GetComponent<AiTankEnemy>() != null)
                                {
                                    v.GetComponent<AiTankEnemy>().RetreatToLeft = true;
                                }
                            }
                            // Disabling Block1 is done together with the order to pull back left.
                            Block1.SetActive(false);
                            Boardz.SetActive(true);
                            BoardzText.text = "Full Back!!! We Cant Handle This!!!";
                            // These 15 seconds of messages are spent inside this pass, which
                            // delays SecondsPass as described above.
                            yield return new WaitForSeconds(5.0f);
                            BoardzText.text = "Full Back To the Left!!! ";
                            yield return new WaitForSeconds(10f);
                            Boardz.SetActive(false);
                        }
                    }
                    if (SecondsPass >= 130)
                    {
                        Wave5.SetActive(true);
                        
                        Verdict = true;
                    }
                    // MyPlayer is checked again here, because the waits above may have let the
                    // player be destroyed since the outer check. Reaching x <= 126 brings in
                    // friendArmy and hides the board, even while the retreat messages are still
                    // being shown.
                    if (MyPlayer != null && MyPlayer.transform.position.x <= 126)
                    {
                        friendArmy.SetActive(true);
                        Boardz.SetActive(false);

                    }
                    if (Verdict == true)
                    {
                        GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                        if (gos == null)
                        {
                            GameOver = true;
                            yield return new WaitForSeconds(1.0f);
                            Victory();
                        }
                    }
                }
                if (MissionId == 11)
                {
                    if (SecondsPass >= 25)
                    {
                        Wave2.SetActive(true);
                    }
                    if (SecondsPass >= 60)
                    {
                        Wave3.SetActive(true);
                    }
                    if (SecondsPass >= 100)
                    {
                        Wave4.SetActive(true);
                    }
                    if (SecondsPass >= 130)
                    {
                        Wave5.SetActive(true);
                        // Waves 5 and 6 both open at pass 130, and that makes the mission
                        // winnable.
                        Wave6.SetActive(true);
                        Verdict = true;
                    }
                    if (Verdict == true)
                    {
                        GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                        if (gos == null)
                        {
                            GameOver = true;
                            yield return new WaitForSeconds(1.0f);
                            Victory();
                        }
                    }
                }


	            if (MissionId == 12)
                {
                    // Mission 12 is won by reaching the left edge at x <= 0, not by clearing
                    // enemies. MyPlayer was checked as non-null by the outer condition earlier in
                    // this same pass.
                    if (MyPlayer.transform.position.x <= 0)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 13)
                {
                    if (SecondsPass >= 15)
                    {
                        Wave2.SetActive(true);
                    }
                    if (SecondsPass >= 40)
                    {
                        // At pass 40, Wave6 is switched off as Wave3 comes in. No other threshold
                        // of mission 13 touches Wave6.
                        Wave6.SetActive(false);
                        Wave3.SetActive(true);
                    }
                    if (SecondsPass >= 70)
                    {
                        Wave4.SetActive(true);
                    }
                    if (SecondsPass >= 90)
                    {
                        Wave5.SetActive(true);
                        // For mission 13, Verdict is set at pass 90, together with the same
                        // one-time retreat order and Block1 release as mission 10.
                        Verdict = true;
                        if (boardzz == false)
                        {
                            boardzz = true;
                            GameObject[] gos = GameObject.FindGameObjectsWithTag("Player");
                            foreach (GameObject v in gos)
                            {
                                if (v.GetComponent<AiEnemy>() != null)
                                {
                                    v.GetComponent<AiEnemy>().RetreatToLeft = true;
                                }
                                else if (v.GetComponent<AiTankEnemy>() != null)
                                {
                                    v.GetComponent<AiTankEnemy>().RetreatToLeft = true;
                                }
                            }
                            Block1.SetActive(false);
                            Boardz.SetActive(true);
                            BoardzText.text = "Full Back!!! The Army Is Safe!!!";
                            yield return new WaitForSeconds(5.0f);
                            BoardzText.text = "Full Back To the Left!!! ";
                            yield return new WaitForSeconds(10f);
                            Boardz.SetActive(false);
                        }
                    }

                    if (Verdict == true)
                    {
                        GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                        if (gos == null)
                        {
                            GameOver = true;
                            yield return new WaitForSeconds(1.0f);
                            Victory();
                        }
                    }
                }
                if (MissionId == 14)
                {

                    if (SecondsPass >= 15)
                    {
                        Wave2.SetActive(true);
                    }

                    if (SecondsPass >= 40)
                    {
                        Wave3.SetActive(true);
                    }
                    if (SecondsPass >= 70)
                    {
                        Wave4.SetActive(true);
                    }
                    if (SecondsPass >= 90)
                    {
                        Wave5.SetActive(true);
                    }
                    // Mission 14 opens a new wave every 20 to 30 passes, up to wave 7 at pass 130.
                    if (SecondsPass >= 110)
                    {
                        Wave6.SetActive(true);
                    }
                    if (SecondsPass >= 130)
                    {
                        Wave7.SetActive(true);
                        Verdict = true;
                    }

                    if (Verdict == true)
                    {
                        GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                        if (gos == null)
                        {
                            GameOver = true;
                            yield return new WaitForSeconds(1.0f);
                            Victory();
                        }
                    }
                }
                // Missions 15 to 20, 22 and 23 have no timed waves. They end as soon as no active
                // "Enemy" object is found.
                if (MissionId == 15)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 16)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 17)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 18)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 19)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 20)
                {
                
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 21)
                {
                    if (SecondsPass >= 20)
                    {
                        Wave2.SetActive(true);
                    }
                    if (SecondsPass >= 45)
                    {
                        Wave3.SetActive(true);
                    }
                    if (SecondsPass >= 70)
                    {
                        Wave4.SetActive(true);
                        Verdict = true;
                    }

                    if (Verdict == true)
                    {
                        GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                        if (gos == null)
                        {
                            GameOver = true;
                            yield return new WaitForSeconds(1.0f);
                            Victory();
                        }
                    }
                }
                if (MissionId == 22)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
                if (MissionId == 23)
                {
                    GameObject gos = GameObject.FindGameObjectWithTag("Enemy");
                    if (gos == null)
                    {
                        GameOver = true;
                        yield return new WaitForSeconds(1.0f);
                        Victory();
                    }
                }
            }
            // Sets the polling rate, about one pass per second when no branch has waited.
            yield return new WaitForSeconds(1);
        }
	}
	/// <summary>
	/// Ends a stage-mode win. It disables every active "Enemy" and "Player" object so the fight
	/// stops, then works out the reward, shows the result board and saves.
	/// </summary>
	public void Victory() {
		GameObject[] gos0 = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject go in gos0) {
			go.SetActive(false);
		}
		GameObject[] gos1 = GameObject.FindGameObjectsWithTag("Player");
		foreach (GameObject go in gos1) {
			go.SetActive(false);
		}
		// Loads the saved game data. The fields changed below are written back by SaveLoad.Save
		// and AssignValue at the end.
		Game myTemporaryData=UserAccountManager.GetDataFresh();
        // First clear of the furthest mission reached: progress moves on by one, Ads is set, and 5
        // medals are added. For example, MissionDone 3 and MissionId 3 give MissionDone 4 and
        // Medal + 5. The medal total is built from UserAccountManager.Medal, not from the loaded
        // data.
        if (UserAccountManager.MissionDone==MissionId) {
			Medal5.SetActive(true);
			myTemporaryData.MissionDone = MissionId + 1;
            myTemporaryData.Ads = true;
            myTemporaryData.Medal = UserAccountManager.Medal + 5;
		}
		// Replaying an earlier mission gives 1 medal and leaves progress alone. If MissionDone is
		// below MissionId, neither branch runs and the data is saved without changes.
		if (UserAccountManager.MissionDone > MissionId) {
			Medal1.SetActive(true);
            myTemporaryData.Medal = UserAccountManager.Medal + 1;
		}
		BGMusic.SetActive (false);
		Canvass.SetActive(false);
        // The video call comes before the victory board is shown and before the data is saved.
        AdsManager.Instance.ShowVideo2();
		VictoryBoard.SetActive(true);
        SaveLoad.Save(myTemporaryData);
        UserAccountManager.AssignValue(myTemporaryData);

	}

	/// <summary>
	/// Ends a defeat. It runs the same teardown as Victory, shows the game-over board and changes
	/// no saved data.
	/// </summary>
	public void DefeatB() {
		GameObject[] gos0 = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject go in gos0) {
			go.SetActive(false);
		}
		GameObject[] gos1 = GameObject.FindGameObjectsWithTag("Player");
		foreach (GameObject go in gos1) {
			go.SetActive(false);
		}
		BGMusic.SetActive (false);
		Canvass.SetActive(false);
		AdsManager.Instance.ShowVideo2();
		GameOverBoard.SetActive(true);
	}

    /// <summary>
    /// Shows the opening messages chosen by typeMode and MissionId. It sets BoardzText, waits, and
    /// finally hides Boardz. It never turns Boardz on, so the text is seen only if Boardz is
    /// already active when the scene starts. When typeMode is 3, and for stage mission 1, it shows
    /// nothing and leaves the board as the scene set it.
    /// </summary>
    IEnumerator textRoutine() {
        if (typeMode==2) {
            if(MissionId==1) {
                Debug.Log("AAAAAAAAAAA");
                BoardzText.text = "Kill All The Enemy";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 2)
            {
                BoardzText.text = "Kill The Two Sniper!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 3)
            {
                BoardzText.text = "Enemy is Hunting You, Kill Them All!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 4)
            {
                BoardzText.text = "Enemy is Hunting You Down, Kill Them All!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 5)
            {
                BoardzText.text = "Enemy is Hunting You Down, Kill Them All!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 6)
            {
                BoardzText.text = "Pass The  Enemy Line!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 7)
            {
                BoardzText.text = "Pass The  Enemy Line!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }

        }
        if(typeMode==1)
        {
            if (MissionId == 2)
            {
                // Stage mission 2 keeps the board up for 30 seconds, which overlaps the sniper
                // alert that UpdateRoutine shows after x > 85.
                BoardzText.text = "The Battle of Gabriel City Had Begun...";
                yield return new WaitForSeconds(10f);
                BoardzText.text = "We Will Fight Inch by Inch, Push Forward!!!";
                yield return new WaitForSeconds(10f);
                BoardzText.text = "Take Cover!!! Behind Tank!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 3)
            {
                BoardzText.text = "Defend This High Ground!!!";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "The Enemy Is Coming!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 4)
            {
                BoardzText.text = "We Are Under Attack !!!";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "Defend Position!!!";

                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 5)
            {
                BoardzText.text = "Enemy Forces Is Coming Again!!!";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "Defend Position !!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 6)
            {
                BoardzText.text = "Counter Attack!!! Push Forward!!!";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "Attack is Best Defense!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 7)
            {
                BoardzText.text = "Push The Enemy Out Of The City!!!";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "Victory is Ours!!! Push!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 8)
            {
                BoardzText.text = "One More Push!!!";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "Push!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 9)
            {
                BoardzText.text = "The Battle of Gabriel Is not Over Yet!!! Enemy Reinforcement Is Arrived";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "Prepare for Battle";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 10)
            {
                BoardzText.text = "Air Strike!!!";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "Prepare for Battle";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 11)
            {
                BoardzText.text = "We Are Going Nowhere!!!";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "Enemy Is Coming In All Direction!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 12)
            {
                BoardzText.text = "We Are Sorrounded!!!";
                yield return new WaitForSeconds(5f);
                BoardzText.text = "We Need To Attack Left and Escape, And Live To Fight Another Day!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 13)
            {
                BoardzText.text = "Our Army Need Retreat and  Regroup, Stop The Enemy!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 14)
            {
                BoardzText.text = "Defend Position!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 15)
            {
                BoardzText.text = "Its Time To Attack, Our Reinforcement is Arrived!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 16)
            {
                BoardzText.text = "March Forward!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 17)
            {
                BoardzText.text = "Air Strike!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 18)
            {
                BoardzText.text = "Attack!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 19)
            {
                BoardzText.text = "Clear Road,Our Forces Ready To Enter The City!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 20)
            {
                BoardzText.text = "Attack, Street Fight Battle!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 21)
            {
                BoardzText.text = "Enemy Is Coming!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 22)
            {
                BoardzText.text = "Attack!!! ";
                yield return new WaitForSeconds(10f);
                BoardzText.text = "March Forward!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            if (MissionId == 23)
            {
                BoardzText.text = "This Is It, Its Now Or Never!!! ";
                yield return new WaitForSeconds(10f);
                BoardzText.text = "Liberate The City!!!";
                yield return new WaitForSeconds(10f);
                Boardz.SetActive(false);
            }
            // Mission 24 is the last stage entry. Its final message is never hidden, and
            // UpdateRoutine has no win rule for this id.
            if (MissionId == 24)
            {
                BoardzText.text = "Our Army Succesfully Liberated The CIty Of Gabriel!!! ";
                yield return new WaitForSeconds(10f);
                BoardzText.text = "We Won The Battle Of Gabriel, But The War is Far From Over!!!";
                yield return new WaitForSeconds(10f);
                BoardzText.text = "New Mission Coming Soon!!! Thanks For Playing!!";
                yield return new WaitForSeconds(10f);
            }
        }
    }

    /// <summary>
    /// Lone-mode version of Victory. It uses the same teardown, medal rules and saving, but reads
    /// and advances LoneMissionDone instead of MissionDone.
    /// </summary>
    public void LoneVictory()
    {
        GameObject[] gos0 = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject go in gos0)
        {
            go.SetActive(false);
        }
        GameObject[] gos1 = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject go in gos1)
        {
            go.SetActive(false);
        }
        Game myTemporaryData = UserAccountManager.GetDataFresh();
        // A first clear of the furthest lone mission moves LoneMissionDone to MissionId + 1 and
        // adds 5 medals. A replay adds 1, and a mission past the saved progress changes nothing.
        if (UserAccountManager.LoneMissionDone == MissionId)
        {
            Medal5.SetActive(true);
            myTemporaryData.LoneMissionDone = MissionId + 1;
            myTemporaryData.Ads = true;
            myTemporaryData.Medal = UserAccountManager.Medal + 5;
        }
        if (UserAccountManager.LoneMissionDone > MissionId)
        {
            Medal1.SetActive(true);
            myTemporaryData.Medal = UserAccountManager.Medal + 1;
        }
        BGMusic.SetActive(false);
        Canvass.SetActive(false);
        AdsManager.Instance.ShowVideo2();
        VictoryBoard.SetActive(true);
        // Saved to storage first, and only then handed to UserAccountManager, in the same order as
        // Victory.
        SaveLoad.Save(myTemporaryData);
        UserAccountManager.AssignValue(myTemporaryData);

    }
}
