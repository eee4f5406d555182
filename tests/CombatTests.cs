/*
 * Drives Stage_2 through the stub engine, a step or a span of simulated seconds at a time, and
 * checks bullet detonation, damage arithmetic, death and removal, healing, the face bar, level
 * badges and enemy behaviour. Bullet builds a trigger circle carrying a BulletController and the
 * explosion and smoke prefabs, so that one physics step against an overlapping collider sends
 * OnTriggerEnter2D. Duel trims the first wave to one named unit, turns the ally off and puts the
 * player a set gap to its left. Each test first starts a fresh scene through Play or Duel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Combat: bullets, damage, death, heal, the face and the level badge; units fighting.
public class CombatTests
{
	/// <summary>
	/// The bullet is placed on its target so the next Engine.Step overlaps them; the tests below
	/// fire side 2 at the player and side 1 at enemies.
	/// </summary>
	static GameObject Bullet(int side, Vector3 at, int atk = 10, int dmg = 10, bool canDetonate = false)
	{
		GameObject bullet = new GameObject("Bullet") { tag = "Bullet" };
		bullet.transform.position = at;
		bullet.AddComponent<CircleCollider2D>().isTrigger = true;
		BulletController control = bullet.AddComponent<BulletController>();
		control.SideBullet = side;
		control.CanDotanate = canDetonate;
		control.PlayerAtk = atk;
		control.PlayerDmg = dmg;
		control.Explosion = Engine.Prefab("Explosion");
		control.Smoke = Engine.Prefab("Smoke");
		return bullet;
	}

	/// <summary>
	/// FindObjectsOfType in the stub skips destroyed and inactive objects, so spent bullets drop
	/// out of this list.
	/// </summary>
	static BulletController[] Bullets(int side)
	{
		return Object.FindObjectsOfType<BulletController>().Where(b => b.SideBullet == side).ToArray();
	}

	// Stage_2 with the player, nobody else but the named unit of the first wave, at a gap from it.
	static GameObject Duel(string unit, float gap)
	{
		Play.Enter("Stage_2");
		Transform wave = Play.Find("Wave1").transform;
		for (int i = 0; i < wave.childCount; i++) {
			// Only the named unit stays active; SetActive(false) also stops the coroutines of
			// every other unit in the wave.
			wave.GetChild(i).gameObject.SetActive(wave.GetChild(i).name == unit);
		}
		Play.Find("Ally").SetActive(false);
		GameObject foe = Play.Find(unit);
		// The player moves along x only, so gap is the horizontal distance the AI sees: 8 is out
		// of a soldier's firing range in the test below, 4 within it.
		Play.Find("Player").transform.position = foe.transform.position - new Vector3(gap, 0, 0);
		return foe;
	}

	/// <summary>
	/// Side 1 goes off on Enemy and UDS but not on Player; one bullet meeting another goes off only
	/// when it is side 2 and may detonate; a Die target never sets it off.
	/// </summary>
	[Theory]
	[InlineData(1, false, "Enemy", true)]
	[InlineData(1, false, "Player", false)]
	[InlineData(1, false, "UDS", true)]
	[InlineData(2, true, "Bullet", true)]
	[InlineData(1, true, "Bullet", false)]
	[InlineData(2, false, "Die", false)]
	public void ABulletDetonatesByItsSideAndWhatItMeets(int side, bool canDetonate, string tag, bool detonates)
	{
		Play.Start("Splash");
		GameObject target = new GameObject("Target") { tag = tag };
		target.AddComponent<BoxCollider2D>().size = Vector2.one;
		GameObject bullet = Bullet(side, Vector3.zero, canDetonate: canDetonate);
		Engine.Step();
		// A destroyed object compares equal to null in the stub, so bullet == null means the hit
		// removed it.
		Assert.Equal(detonates, bullet == null);
		Assert.Equal(detonates, GameObject.Find("Explosion") != null && GameObject.Find("Smoke") != null);
	}

	[Theory]
	[InlineData("Player", 2, true)]
	[InlineData("Soldier", 1, true)]
	[InlineData("Tank", 1, false)]
	[InlineData("Truck", 1, false)]
	[InlineData("Plane", 1, false)]
	public void HitsHurtByAttackOrDamageAtLeastOneAndAKillingHitEndsTheUnit(string name, int side, bool flesh)
	{
		Play.Enter("Stage_2");
		GameObject unit = Play.Find(name);
		HpLife life = unit.GetComponent<HpLife>();
		float hp = life.CurrentHp;
		// Attack 0 and damage 0 still cost one HP.
		Bullet(side, unit.transform.position, 0, 0);
		Engine.Step();
		Assert.Equal(hp - 1, life.CurrentHp);
		Bullet(side, unit.transform.position, 7, 3);
		Engine.Step();
		// Flesh units lose the attack and machines the damage: with attack 7 and damage 3, a
		// soldier at hp-1 drops by 7 and a tank by 3.
		Assert.Equal(hp - 1 - (flesh ? 7 : 3), life.CurrentHp);
		if (name == "Player") {
			Assert.Equal(life.CurrentHp, Play.Find<IconFace>("Face").CurrentHp);
		}
		Engine.Run(0.5f);
		// Half a second after those hits the unit is tagged Player or Enemy again, not Die.
		Assert.Equal(name == "Player" ? "Player" : "Enemy", unit.tag);

		// A 1000 hit kills every listed unit at once: the tag turns Die and Alive reads false in
		// the same step.
		Bullet(side, unit.transform.position, 1000, 1000);
		Engine.Step();
		Assert.Equal("Die", unit.tag);
		Assert.False(name == "Player" ? unit.GetComponent<PlayerController>().Alive
			: name == "Soldier" ? unit.GetComponent<AiEnemy>().Alive
			: name == "Tank" ? unit.GetComponent<AiTankEnemy>().Alive
			: name == "Truck" ? unit.GetComponent<AiTruck>().Alive
			: unit.GetComponent<PlaneAi>().Alive);
		if (!flesh) {
			Engine.Run(0.3f);
			// Explode is read through reflection from whichever of the three machine scripts the
			// unit carries.
			MonoBehaviour machine = unit.GetComponent<AiTankEnemy>() ?? unit.GetComponent<AiTruck>() ?? (MonoBehaviour)unit.GetComponent<PlaneAi>();
			GameObject[] explode = (GameObject[])machine.GetType().GetField("Explode").GetValue(machine);
			Assert.True(explode[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Explode"));
		}
		Engine.Run(1.1f);
		// 1.1 seconds after death the unit's object is destroyed.
		Assert.True(unit == null);
	}

	[Fact]
	public void DefenceAndReductionLowerTheAttackThatHurtsFlesh()
	{
		Play.Enter("Stage_2");
		HitBomb soldier = Play.Find<HitBomb>("Soldier");
		soldier.PlayerDef = 4;
		soldier.PlayerDmr = 1;
		HpLife life = soldier.GetComponent<HpLife>();
		float hp = life.CurrentHp;
		Bullet(1, soldier.transform.position, 7, 3);
		Engine.Step();
		// Defence 4 and reduction 1 take 4/2+1 = 3 off attack 7, so the soldier loses 4 HP;
		// integer division makes 4/2 exactly 2.
		Assert.Equal(hp - (7 - (4 / 2 + 1)), life.CurrentHp);
	}

	[Fact]
	public void HealingAddsAQuarterUpToTheWhole()
	{
		Play.Enter("Stage_2");
		HpLife life = Play.Find<HpLife>("Player");
		life.CurrentHp = 50;
		life.HpHeal();
		// A heal adds a quarter of 100: 50 becomes 75 and shows "+25"; from 90 the sum is capped
		// at 100 and the bar reads full.
		Assert.Equal(75, life.CurrentHp);
		Assert.Equal("+25", life.BaseDamage.transform.GetChild(0).GetComponent<HpDamage>().DamageText.text);
		life.CurrentHp = 90;
		life.HpHeal();
		Assert.Equal(100, life.CurrentHp);
		Assert.Equal(1f, life.HpFill.fillAmount);
	}

	[Fact]
	public void AHitShowsItsDamageUnderTheUnitTillItsClipEnds()
	{
		Play.Enter("Stage_2");
		HpLife life = Play.Find<HpLife>("Soldier");
		Bullet(1, life.transform.position, 7, 3);
		Engine.Step();
		// A flesh hit shows the attack, 7 here, as "-7"; the shown child is gone 1.1 seconds
		// later.
		Assert.Equal("-7", life.BaseDamage.transform.GetChild(0).GetComponent<HpDamage>().DamageText.text);
		Engine.Run(1.1f);
		Assert.Equal(0, life.BaseDamage.transform.childCount);
	}

	[Fact]
	public void TheFacesBarFollowsDamageDownToEmpty()
	{
		Play.Enter("Stage_2");
		IconFace face = Play.Find<IconFace>("Face");
		face.HpDamagex(30);
		// Damage 30 on 100 leaves fill 0.7 and "70"; a further 150 would go below zero, but both
		// the fill and the text stop at 0.
		Assert.Equal(0.7f, face.BarG.fillAmount, 3);
		Assert.Equal("70", face.TurnNumber.text);
		face.HpDamagex(150);
		Assert.Equal(0f, face.BarG.fillAmount);
		Assert.Equal("0", face.TurnNumber.text);
	}

	[Fact]
	public void AUnitsLevelShowsItsBadge()
	{
		Play.Enter("Stage_2");
		Transform badge = Play.Find<HpLife>("Sniper").MedalLoc.transform.GetChild(0);
		Assert.Equal("Medal1", badge.name);
		Assert.Equal("12", badge.Find("Number").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void AnEnemySoldierClosesInThenStopsAndFires()
	{
		GameObject soldier = Duel("Soldier", 8);
		Engine.Run(1.1f);
		// At gap 8 the soldier walks left at 1.5 and has not fired; once the gap is 4 it stops,
		// and the player at 100 has lost exactly one PlayerAtk.
		Assert.Equal(-1.5f, soldier.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Empty(Bullets(2));
		Play.Find("Player").transform.position = soldier.transform.position - new Vector3(4, 0, 0);
		Engine.Run(1f);
		Assert.Equal(0f, soldier.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(100 - soldier.GetComponent<AiEnemy>().PlayerAtk, Play.Find<HpLife>("Player").CurrentHp);
	}

	[Fact]
	public void ARetreatingSoldierWalksLeftPastItsMarkThenStopsTillActivated()
	{
		GameObject soldier = Duel("Soldier", 30);
		AiEnemy ai = soldier.GetComponent<AiEnemy>();
		ai.RetreatToLeft = true;
		// With RetreatToLeft set the soldier walks left though the player is 30 away, clears the
		// flag once past x 9 and stands still until ActivatedAttack sends it forward again.
		ai.RetreatToLeftx = 9;
		Engine.Run(1.1f);
		Assert.Equal(-1.5f, soldier.GetComponent<Rigidbody2D>().velocity.x);
		Engine.Run(3f);
		Assert.False(ai.RetreatToLeft);
		Assert.True(soldier.transform.position.x < 9);
		Assert.Equal(0f, soldier.GetComponent<Rigidbody2D>().velocity.x);
		ai.ActivatedAttack = true;
		Engine.Run(1f);
		Assert.Equal(-1.5f, soldier.GetComponent<Rigidbody2D>().velocity.x);
	}

	[Fact]
	public void ATruckKeepsItsGapAndTiltsToTheGround()
	{
		GameObject truck = Duel("Truck", 8);
		Engine.Run(1.1f);
		Assert.Equal(-1.5f, truck.GetComponent<Rigidbody2D>().velocity.x);
		Play.Find("Player").transform.position = truck.transform.position - new Vector3(4, 0, 0);
		Engine.Run(1f);
		Assert.Equal(0f, truck.GetComponent<Rigidbody2D>().velocity.x);

		// The truck is lifted 0.5 and a ground box is put 0.3 below it, turned -30 degrees about
		// z; eulerAngles reports that -30 as 330.
		truck.transform.position += new Vector3(0, 0.5f, 0);
		GameObject slope = new GameObject("Slope") { tag = "GROUND" };
		slope.transform.position = truck.transform.position - new Vector3(0, 0.3f, 0);
		slope.transform.rotation = Quaternion.Euler(0, 0, -30);
		slope.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.2f);
		Engine.Step();
		Assert.Equal(330f, truck.transform.eulerAngles.z, 0);
	}

	// Each weapon's bullets carry its own attack: the tank's shells and the plane's bombs
	// PlayerAtk, their machine guns PlayerAtk2.
	[Theory]
	[InlineData("Tank", 4)]
	[InlineData("Plane", 0)]
	public void TanksAndPlanesFindTheirFoeAndFire(string unit, float gap)
	{
		GameObject foe = Duel(unit, gap);
		HpLife player = Play.Find<HpLife>("Player");
		List<int> hits = new List<int>();
		// Steps through six simulated seconds and records each fall in the player's HP as the size
		// of one hit.
		for (float hp = player.CurrentHp, end = Time.time + 6f; Time.time < end; hp = player.CurrentHp) {
			Engine.Step();
			if (player.CurrentHp < hp) {
				hits.Add((int)(hp - player.CurrentHp));
			}
		}
		AiTankEnemy tank = foe.GetComponent<AiTankEnemy>();
		PlaneAi plane = foe.GetComponent<PlaneAi>();
		// Each of the two attack values must turn up among the recorded hits, so both weapons
		// landed at least once; gap 0 puts the player at the plane's x.
		int[] attacks = tank != null ? new[] { tank.PlayerAtk, tank.PlayerAtk2 } : new[] { plane.PlayerAtk, plane.PlayerAtk2 };
		foreach (int attack in attacks) {
			Assert.Contains(attack, hits);
		}
	}
}
