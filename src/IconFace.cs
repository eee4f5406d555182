/*
 * Builds a character portrait from prefab parts and shows a health bar with a number. LoadFace
 * clears each anchor object and instantiates the prefab picked by the matching id field, with
 * HeadId choosing the head, the front hair and the back hair together. loadData takes CurrentHp as
 * the maximum and fills the bar. HpDamagex then lowers CurrentHp and redraws the bar and the text,
 * so loadData should run first to set WholeHp.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconFace : MonoBehaviour {

	public int AccesId;
	public int EarId=1;
	public int EyeId=1;
	public int HeadId=1;
	public int CupId;
	public int GenderId=1;

	public GameObject HeadPos;
	public GameObject HairBackPos;
	public GameObject EyesPos;
	public GameObject CupPos;
	public GameObject HairFrontPos;
	public GameObject HeadCupBackPos;
	public GameObject CupPos2;
	public GameObject BalbasPos;
	public GameObject EarPos;

	/// <summary>
	/// Part prefabs are picked by index from these arrays, so each id must be below its array's
	/// length or LoadFace throws.
	/// </summary>
	public GameObject[] EyesMotion = new GameObject[10];
	public GameObject[] Balbas = new GameObject[10];
	public GameObject[] Ear = new GameObject[10];
	public GameObject[] HairFront = new GameObject[20];
	public GameObject[] HeadBack = new GameObject[20];
	public GameObject[] HeadCupBack = new GameObject[20];
	public GameObject[] HeadCup = new GameObject[20];
	public GameObject[] HeadChar = new GameObject[20];

	public Text TurnNumber;
	/// <summary>
	/// Maximum health, set by loadData from CurrentHp; the bar fill is CurrentHp divided by this.
	/// </summary>
	public float WholeHp;

	private float SpPercent;

	public Image BarG;
	public float CurrentHp;

	public bool FaceMenu;

	public string NameChar = string.Empty;
	public int Colorxx = 1;

	// Use this for initialization
	void Start () {}

	public void turnNumberValue(string TValue){
		TurnNumber.text = TValue;
	}

	/// <summary>
	/// Subtracts the damage, clamps at zero and redraws. With WholeHp 100 and CurrentHp 100, Damage
	/// 30 leaves 70 and a fill of 0.7, while Damage 150 leaves 0 and an empty bar.
	/// </summary>
	public void HpDamagex(int Damage){
		CurrentHp = CurrentHp-Damage;
		if(CurrentHp<0){
			CurrentHp=0;
		}
		SpPercent = CurrentHp/WholeHp;
		BarG.fillAmount = SpPercent;
		turnNumberValue(CurrentHp.ToString());
	}

	public void LoadFace(){

		// When the portrait is mirrored by a negative x scale, the bar and the number also get a
		// negative x scale. Mathf.Abs gives the same result on repeated calls.
		if (transform.localScale.x < 0) {
			Vector3 barScale = BarG.transform.localScale;
			barScale.x = -Mathf.Abs(barScale.x);
			BarG.transform.localScale = barScale;

			Vector3 numberScale = TurnNumber.transform.localScale;
			numberScale.x = -Mathf.Abs(numberScale.x);
			TurnNumber.transform.localScale=numberScale;
		}


		// Destroy only takes effect at the end of the frame, so each child is detached first to
		// make childCount fall and let the loop end.
		while (HeadPos.transform.childCount > 0) {
			Transform ObjectDestroy = HeadPos.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}
		// With SetParent's second argument false, the zero position becomes the anchor's local
		// origin, and the scale of 40 is set after parenting, so it is local to the anchor.
		GameObject ChildHead = Instantiate (HeadChar [HeadId], new Vector3 (0f, 0f, 0f), transform.rotation);
		ChildHead.transform.SetParent (HeadPos.transform, false);
		ChildHead.transform.localScale = new Vector3 (40f, 40f, 40f);

		while (EyesPos.transform.childCount > 0) {
			Transform ObjectDestroy = EyesPos.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}
		ChildHead = Instantiate (EyesMotion [EyeId], new Vector3 (0f, 0f, 0f), transform.rotation);
		ChildHead.transform.SetParent (EyesPos.transform, false);
		ChildHead.transform.localScale = new Vector3 (40f, 40f, 40f);

		while (BalbasPos.transform.childCount > 0) {
			Transform ObjectDestroy = BalbasPos.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}
		ChildHead = Instantiate (Balbas [AccesId], new Vector3 (0f, 0f, 0f), transform.rotation);
		ChildHead.transform.SetParent (BalbasPos.transform, false);
		ChildHead.transform.localScale = new Vector3 (40f, 40f, 40f);

		while (EarPos.transform.childCount > 0) {
			Transform ObjectDestroy = EarPos.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}
		ChildHead = Instantiate (Ear [EarId], new Vector3 (0f, 0f, 0f), transform.rotation);
		ChildHead.transform.SetParent (EarPos.transform, false);
		ChildHead.transform.localScale = new Vector3 (40f, 40f, 40f);

		while (HairFrontPos.transform.childCount > 0) {
			Transform ObjectDestroy = HairFrontPos.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}
		// HeadId also picks the front and back hair, so one id sets three parts.
		ChildHead = Instantiate (HairFront [HeadId], new Vector3 (0f, 0f, 0f), transform.rotation);
		ChildHead.transform.SetParent (HairFrontPos.transform, false);
		ChildHead.transform.localScale = new Vector3 (40f, 40f, 40f);

		while (HairBackPos.transform.childCount > 0) {
			Transform ObjectDestroy = HairBackPos.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}
		ChildHead = Instantiate (HeadBack [HeadId], new Vector3 (0f, 0f, 0f), transform.rotation);
		ChildHead.transform.SetParent (HairBackPos.transform, false);
		ChildHead.transform.localScale = new Vector3 (40f, 40f, 40f);


		while (HeadCupBackPos.transform.childCount > 0) {
			Transform ObjectDestroy = HeadCupBackPos.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}
		Debug.Log ("jjj" + CupId);
		ChildHead = Instantiate (HeadCupBack [CupId], new Vector3 (0f, 0f, 0f), transform.rotation);
		ChildHead.transform.SetParent (HeadCupBackPos.transform, false);
		ChildHead.transform.localScale = new Vector3 (40f, 40f, 40f);


		while (CupPos.transform.childCount > 0) {
			Transform ObjectDestroy = CupPos.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}
		while (CupPos2.transform.childCount > 0) {
			Transform ObjectDestroy = CupPos2.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}

		// These two cup ids go under CupPos2, the others under CupPos; both are cleared above.
		GameObject CupAnchor = CupPos;
		if (CupId == 14 || CupId == 16) {
			CupAnchor = CupPos2;
		}
		ChildHead = Instantiate (HeadCup [CupId], new Vector3 (0f, 0f, 0f), transform.rotation);
		ChildHead.transform.SetParent (CupAnchor.transform, false);
		ChildHead.transform.localScale = new Vector3 (40f, 40f, 40f);



	}

	/// <summary>
	/// Treats the current health as full: WholeHp becomes CurrentHp, so the bar is full and the
	/// text shows that value.
	/// </summary>
	public void loadData(){
		WholeHp = CurrentHp;
		SpPercent = CurrentHp/WholeHp;
		BarG.fillAmount = SpPercent;
		turnNumberValue(CurrentHp.ToString());
	}

}
