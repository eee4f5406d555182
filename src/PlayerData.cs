/*
 * Dresses the player's character from prefab parts, as IconFace does for the face. LoadChar clears
 * each anchor object and instantiates the prefab picked by the matching id field, with HeadId
 * choosing the head, the front hair and the back hair together and CupId both cup parts; then it
 * puts the weapon in hand. SwitchInt says which weapon that is: 1 the rifle (GunId), 2 the bazooka
 * (BazookaId); LoadWeapon keeps its id in BulletId.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour {

	public int AccesId;
	public int EarId;
	public int EyeId;
	public int HeadId;
	public int CharacterId;
	public int GunId;
	public int BazookaId;
	public int CupId;

	public int SwitchInt=1;
	public int BulletId;

	public GameObject BodyPos;
	public GameObject HeadPos;
	public GameObject HairFrontPos;
	public GameObject HairBackPos;
	public GameObject EyesPos;
	public GameObject BalbasPos;
	public GameObject EarPos;
	public GameObject CupPos;
	public GameObject HeadCupBackPos;
	public GameObject WeaponPos;

	/// <summary>
	/// Part prefabs are picked by index from these arrays, so each id must be below its array's
	/// length.
	/// </summary>
	public GameObject[] Body = new GameObject[20];
	public GameObject[] HeadChar = new GameObject[20];
	public GameObject[] HairFront = new GameObject[20];
	public GameObject[] HeadBack = new GameObject[20];
	public GameObject[] EyesMotion = new GameObject[10];
	public GameObject[] Balbas = new GameObject[10];
	public GameObject[] Ear = new GameObject[10];
	public GameObject[] HeadCup = new GameObject[20];
	public GameObject[] HeadCupBack = new GameObject[20];
	public GameObject[] Weapon = new GameObject[10];

	public void LoadChar(){
		LoadPart(BodyPos, Body[CharacterId]);
		LoadPart(HeadPos, HeadChar[HeadId]);
		LoadPart(HairFrontPos, HairFront[HeadId]);
		LoadPart(HairBackPos, HeadBack[HeadId]);
		LoadPart(EyesPos, EyesMotion[EyeId]);
		LoadPart(BalbasPos, Balbas[AccesId]);
		LoadPart(EarPos, Ear[EarId]);
		LoadPart(CupPos, HeadCup[CupId]);
		LoadPart(HeadCupBackPos, HeadCupBack[CupId]);
		LoadWeapon(GunId, BazookaId, 1, SwitchInt);
	}

	public void SwitchWeapon(){
		if (SwitchInt == 1) {
			SwitchInt = 2;
		} else {
			SwitchInt = 1;
		}
	}

	public void LoadWeapon(int gunId, int bazookaId, int x, int switchInt){
		BulletId = gunId;
		if (switchInt == 2) {
			BulletId = bazookaId;
		}
		LoadPart(WeaponPos, Weapon[BulletId]);
	}

	// Destroy only takes effect at the end of the frame, so each child is detached first.
	void LoadPart(GameObject Pos, GameObject Part){
		while (Pos.transform.childCount > 0) {
			Transform ObjectDestroy = Pos.transform.GetChild (0);
			ObjectDestroy.parent = null;
			Destroy (ObjectDestroy.gameObject);
		}
		GameObject ChildPart = Instantiate (Part, new Vector3 (0f, 0f, 0f), transform.rotation);
		ChildPart.transform.SetParent (Pos.transform, false);
	}
}
