/*
 * The mission scenes (Stage_1 to Stage_24, Lone_1 to Lone_7), built from the scene's name: the
 * player and the face, GameManager, MissionHero with its boards and waves, ExitMission, the ground,
 * the camera, the background, allied soldiers and enemies of every kind, and the prefabs of
 * bullets and their effects. Stage_1 is the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static partial class Scenes
{
	static GameObject explosion, smoke, muzzle, dust, emptyDust, damage, bullet, rocket;
	static GameObject[] medals = new GameObject[5];

	static void Mission(GameObject root, string name)
	{
		int id = int.Parse(name.Split('_')[1]);
		int mode = name.StartsWith("Lone") ? 2 : 1;

		explosion = Effect<DestroyObject>("Explosion");
		smoke = Effect<DestroySmoke>("Smoke");
		muzzle = Effect<DestroyMuzzle>("Muzzle");
		dust = Prefab("Dust");
		dust.AddComponent<DestroyGameObject>().xtimed = 0.5f;
		emptyDust = Prefab("EmptyDust");
		emptyDust.AddComponent<DestroyGameObject>().xtimed = 0.3f;
		damage = Effect<HpDamage>("Damage");
		damage.GetComponent<HpDamage>().DamageText = Txt(damage, "DamageText");
		// The level badges, one for each ten levels.
		for (int i = 0; i < medals.Length; i++) {
			medals[i] = Prefab("Medal" + i);
			Txt(medals[i], "Shadow");
			Txt(medals[i], "Number");
		}
		bullet = Shot("Bullet", false);
		rocket = Shot("Rocket", true);

		Obj("Main Camera", root, "MainCamera").AddComponent<Camera>();
		// Its top is at -0.5, where the units' bodies (radius 0.5 at y 0) stand.
		Obj("Ground", root, "GROUND", 100, -1f).AddComponent<BoxCollider2D>().size = new Vector2(400, 1);
		Obj("LimitMap", root).AddComponent<LimitMap>().MaxRightz = 200;
		Obj("Background", root).AddComponent<BackgroundMoveScript>().scrollOffset = 20;

		GameObject canvas = Obj("Canvas", root);
		IconFace face = Obj("Face", canvas).AddComponent<IconFace>();
		face.HeadCup = new GameObject[21];
		face.HeadCupBack = new GameObject[21];
		Fill(face);

		// The lone missions start him by parachute, a few units up.
		GameObject player = Unit(root, "Player", "Player", 1, 0, mode == 2 ? 6 : 0);
		// PlayerController scales the player to 0.4, so his body is drawn larger to stand as tall.
		player.GetComponent<CircleCollider2D>().radius = 1.25f;
		player.GetComponent<HpLife>().playerReal = true;
		player.GetComponent<HpLife>().MyFace = face.gameObject;
		Fill(player.AddComponent<PlayerData>());
		Fill(player.AddComponent<BasicSounds>());
		PlayerController control = player.AddComponent<PlayerController>();
		control.istutorial = mode == 1 && id == 1;
		control.CanRoll = true;
		control.Parachute = mode == 2;
		player.GetComponent<Animator>().AddClip("Walk", 0.5f, new AnimationEvent { functionName = "EffectWalk", time = 0.25f });
		control.TurretAngle = Obj("Turret", player);
		GameObject firePosition = Obj("FirePosition", control.TurretAngle, null, 0.8f, 0.2f);
		control.FirePositionX = new GameObject[9];
		control.Bullet = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			control.FirePositionX[i] = firePosition;
			control.Bullet[i] = i >= 5 && i <= 7 ? rocket : bullet;
		}
		control.Muzzle = muzzle;
		control.DustLeft = control.DustRight = dust;
		control.EmptyDust = emptyDust;
		Button fire = Btn(canvas, "Fire", null);
		Holds["Fire"] = new UnityEngine.Events.UnityAction[] { control.shootGun, control.EndFire };
		control.FiredButton = fire.gameObject;
		control.JumpButton = Btn(canvas, "Jump", control.Jump).gameObject;
		control.SwapButton = Obj("Swap", canvas);
		Btn(control.SwapButton, "Switch", control.SwitchWeaponX);
		control.Ttext = Txt(canvas, "Tutorial");

		GameManager game = Obj("GameManager", root).AddComponent<GameManager>();
		game.MyCharacter = player;
		game.MyFace = face.gameObject;

		ExitMission exit = Obj("ExitMission", root).AddComponent<ExitMission>();
		exit.ExitPanel = Obj("ExitPanel", root);
		Btn(exit.ExitPanel, "GoExit", exit.GoExit);
		Btn(exit.ExitPanel, "Resume", exit.HideExit);
		Btn(canvas, "Pause", exit.ShowExit);

		MissionHero hero = Obj("MissionHero", root).AddComponent<MissionHero>();
		hero.MissionId = id;
		hero.typeMode = mode;
		hero.MyPlayer = player;
		hero.Canvass = canvas;
		hero.Boardz = Obj("Board", canvas);
		hero.BoardzText = Txt(hero.Boardz, "BoardText");
		hero.BGMusic = Obj("BGMusic", root);
		hero.GameOverBoard = Obj("GameOver", root);
		Txt(hero.GameOverBoard, "GameOverText", "Mission Failed");
		Btn(hero.GameOverBoard, "Retry", hero.RepeatMission);
		Btn(hero.GameOverBoard, "Quit", hero.ExitMission);
		hero.VictoryBoard = Obj("Victory", root);
		Txt(hero.VictoryBoard, "VictoryText", "Mission Complete");
		hero.Medal5 = Hidden(Txt(hero.VictoryBoard, "Medal5", "+5 Medals").gameObject);
		hero.Medal1 = Hidden(Txt(hero.VictoryBoard, "Medal1", "+1 Medal").gameObject);
		Btn(hero.VictoryBoard, "NextMission", hero.NextMission);
		Btn(hero.VictoryBoard, "Replay", hero.RepeatMission);
		Btn(hero.VictoryBoard, "Menu", hero.ExitMission);

		// The first wave is there from the start; the later ones and the friendly army wait hidden
		// until MissionHero sends them.
		Soldier(root, "Ally", 1, -3);
		hero.Wave1 = Obj("Wave1", root);
		control.RegularSolider = hero.Condition1 = Soldier(hero.Wave1, "Soldier", 2, 12);
		hero.Condition2 = Soldier(hero.Wave1, "Sniper", 2, 16);
		hero.Condition2.GetComponent<HpLife>().ClevelX = 12;
		control.RegularTank = Tank(hero.Wave1, 22);
		Truck(hero.Wave1, 28);
		Plane(hero.Wave1, 34, 5);
		hero.Wave2 = Wave(root, "Wave2", 40);
		hero.Wave3 = Wave(root, "Wave3", 44);
		hero.Wave4 = Wave(root, "Wave4", 48);
		hero.Wave5 = Wave(root, "Wave5", 52);
		hero.Wave6 = Wave(root, "Wave6", 56);
		hero.Wave7 = Wave(root, "Wave7", 60);
		hero.friendArmy = Hidden(Obj("FriendArmy", root));
		Soldier(hero.friendArmy, "Ally", 1, -6);

		foreach (Component component in new Component[] { control, hero, exit }) {
			Fill(component);
		}
	}

	// A bullet prefab; a rocket (the bazookas') leaves a trail of smoke.
	static GameObject Shot(string name, bool trail)
	{
		GameObject shot = Prefab(name);
		shot.tag = "Bullet";
		shot.AddComponent<Animator>();
		CircleCollider2D body = shot.AddComponent<CircleCollider2D>();
		body.isTrigger = true;
		body.radius = 0.1f;
		shot.AddComponent<Destructible2D.D2dColliderlessImpact>();
		shot.AddComponent<BulletManager>().delay = 3;
		BulletController control = shot.AddComponent<BulletController>();
		control.SmokeF = trail;
		control.Explosion = explosion;
		control.Smoke = smoke;
		control.CircleSmoke = smoke;
		control.Empty = emptyDust;
		Fill(control);
		return shot;
	}

	static GameObject Effect<T>(string name) where T : Component
	{
		GameObject effect = Prefab(name);
		effect.AddComponent<Animator>();
		effect.AddComponent<T>();
		return effect;
	}

	static GameObject Wave(GameObject root, string name, float x)
	{
		GameObject wave = Hidden(Obj(name, root));
		Soldier(wave, "Soldier", 2, x);
		return wave;
	}

	// What every unit has: body, collider, placeholder clips, sound, HitBomb and HpLife. Side 1
	// fights for the player (tag Player), side 2 is the enemy (tag Enemy) and faces left.
	static GameObject Unit(GameObject parent, string name, string tag, int side, float x, float y, int hp = 0)
	{
		GameObject unit = Obj(name, parent, tag, x, y);
		unit.transform.localScale = new Vector3(side == 1 ? 1 : -1, 1, 1);
		unit.AddComponent<Rigidbody2D>();
		unit.AddComponent<CircleCollider2D>().radius = 0.5f;
		Clips(unit);
		unit.AddComponent<AudioSource>();
		HpLife life = unit.AddComponent<HpLife>();
		life.NameTag = name;
		life.Colorxx = side;
		life.PrefabHeal = life.PrefabDamage = life.PrefabDamage2 = damage;
		life.Medalion = medals;
		Fill(life);
		HitBomb bomb = unit.AddComponent<HitBomb>();
		bomb.Sides = side;
		bomb.PlayerHp = hp;
		return unit;
	}

	static GameObject Soldier(GameObject parent, string name, int side, float x)
	{
		GameObject unit = Unit(parent, name, side == 1 ? "Player" : "Enemy", side, x, 0, 50);
		AiEnemy ai = unit.AddComponent<AiEnemy>();
		ai.SideBullet = side;
		ai.Bullet = bullet;
		ai.FirePosition = Obj("FirePosition", unit, null, 0.6f, 0.3f);
		ai.PlayerAtk = 10;
		ai.PlayerDmg = 5;
		ai.DustLeft = ai.DustRight = dust;
		ai.EmptyDust = emptyDust;
		Fill(ai);
		return unit;
	}

	// An enemy machine: armour takes a bullet's damage, not its attack.
	static T Machine<T>(string name, GameObject parent, float x, float y, int hp) where T : Component
	{
		GameObject unit = Unit(parent, name, "Enemy", 2, x, y, hp);
		unit.GetComponent<HitBomb>().Flesh = false;
		// Its death sets off the explosions before the wreck goes.
		for (int i = 1; i <= 2; i++) {
			unit.GetComponent<Animator>().AddClip("Die" + i, 1f,
				new AnimationEvent { functionName = "ExplodeTank", time = 0.2f, intParameter = 0 },
				new AnimationEvent { functionName = "ExplodeTank", time = 0.5f, intParameter = 14 },
				new AnimationEvent { functionName = "DestroyObjectPlayer", time = 1f });
		}
		return unit.AddComponent<T>();
	}

	static GameObject Tank(GameObject parent, float x)
	{
		AiTankEnemy ai = Machine<AiTankEnemy>("Tank", parent, x, 0, 200);
		ai.GetComponent<HpLife>().tank = true;
		ai.SideBullet = 2;
		ai.Bullet = new GameObject[] { bullet, bullet, bullet };
		ai.Muzzle = muzzle;
		ai.DustLeft = ai.DustRight = dust;
		ai.EmptyDust = emptyDust;
		ai.PlayerAtk = 20;
		ai.PlayerDmg = 25;
		ai.PlayerAtk2 = 10;
		ai.PlayerDmg2 = 5;
		return Fill(ai).gameObject;
	}

	static void Truck(GameObject parent, float x)
	{
		AiTruck ai = Machine<AiTruck>("Truck", parent, x, 0, 150);
		ai.GetComponent<HpLife>().Truck = true;
		ai.SideBullet = 2;
		ai.DustLeft = ai.DustRight = dust;
		ai.EmptyDust = emptyDust;
		Fill(ai);
	}

	static void Plane(GameObject parent, float x, float y)
	{
		PlaneAi ai = Machine<PlaneAi>("Plane", parent, x, y, 100);
		ai.GetComponent<HpLife>().Xplane = true;
		// It flies as PlaneAi steers it, and falls once it dies and turns Dynamic.
		ai.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		ai.SideBullet = 2;
		ai.Bullet = new GameObject[] { bullet, bullet, bullet };
		ai.Muzzle = muzzle;
		// Bombs on what comes under it, the gun at what comes near.
		ai.AccurateBomb = true;
		ai.PlayerAtk = 15;
		ai.PlayerDmg = 20;
		ai.PlayerAtk2 = 10;
		ai.PlayerDmg2 = 5;
		Fill(ai);
	}
}
