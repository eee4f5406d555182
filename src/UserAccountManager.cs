/*
 * Holds the loaded save for every scene, the name of the scene that the Loader opens next and the
 * game's tables. AssignValue copies a Game in and GetDataFresh hands out a copy, so a change to the
 * copy counts only once it is saved and assigned again. Before any save is assigned Reset is 0,
 * which sends the menu and the missions back to Splash.
 */
using System.Reflection;

public static class UserAccountManager
{
	public static bool Ads=true;
	public static string CharName;
	public static int Reset;
	public static int Gender;
	public static int Medal;
	public static int Coin;
	public static int Gem;
	public static int MissionDone;
	public static int LoneMissionDone;
	public static int[] ItemClassId=new int[6];
	public static int[] ItemShopStatus=new int[40];
	public static int AccesId;
	public static int EarId;
	public static int EyeId;
	public static int HeadId;
	public static int CharacterId;
	public static int GunId;
	public static int BazookaId;
	public static int CupId;
	public static int Epoch;

	public static string NextScene;

	public static int BaseHp=100;
	// HP bonus of the character class (ItemClassId[3]), the cup (ItemClassId[4]) and the props
	// (ItemClassId[5]); slot 0 is unused.
	public static int[] StyleHP1={0,0,20,40,60};
	public static int[] StyleHP2={0,0,5,10,15,20,25,30,35,40,45,50};
	public static int[] StyleHP3={0,0,10,20};

	// Per weapon id: rifles 1, 2, 3, 4 and 8, bazookas 5, 6 and 7. AutoBullet is the time between
	// shots in seconds.
	public static float[] VelocityBullet={1.2f,1.2f,1.3f,1.4f,1.5f,0.6f,0.7f,0.8f,1.6f};
	public static int[] AtkB={10,10,12,15,18,40,50,60,22};
	public static int[] DmgB={5,5,6,8,10,30,40,50,12};
	public static float[] AutoBullet={0.3f,0.3f,0.25f,0.2f,0.15f,1.5f,1.3f,1.2f,0.1f};

	public static void AssignScene(string sceneName){
		NextScene=sceneName;
	}

	public static void AssignValue(Game data){
		Copy(data, false);
	}

	public static Game GetDataFresh(){
		Game data=new Game();
		Copy(data, true);
		return data;
	}

	// Copies every field of Game between a save and the field here of the same name, arrays
	// included, so that neither side changes the other afterwards.
	static void Copy(Game data, bool intoSave){
		foreach (FieldInfo field in typeof(Game).GetFields()) {
			FieldInfo here=typeof(UserAccountManager).GetField(field.Name);
			object value=intoSave ? here.GetValue(null) : field.GetValue(data);
			if (value is int[]) {
				value=((int[])value).Clone();
			}
			if (intoSave) {
				field.SetValue(data, value);
			} else {
				here.SetValue(null, value);
			}
		}
	}
}
