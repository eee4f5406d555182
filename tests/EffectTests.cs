/*
 * Checks the timing and motion of single components on a bare object, for effects that remove
 * their object, a scrolling background, map bounds, speed capping, joystick steering, footstep
 * sound and a text lookup. Each test builds its object with Thing, which first starts the Splash
 * scene on a new save folder. Lives is the shared timing check: it allows a 0.2 s window around
 * the expected end of life.
 */
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// Effects and helpers.
public class EffectTests
{
	static GameObject Thing()
	{
		Play.Start("Splash");
		return new GameObject("Thing");
	}

	/// <summary>
	/// Runs until 0.1 s before until and expects the object to be there, then runs 0.2 s more and
	/// expects it gone. With until = now + 0.8, the object must survive to 0.7 s and be gone by 0.9
	/// s.
	/// </summary>
	static void Lives(GameObject thing, float until)
	{
		Engine.Run(until - Time.time - 0.1f);
		Assert.False(thing == null);
		Engine.Run(0.2f);
		Assert.True(thing == null);
	}

	[Theory]
	[InlineData(typeof(DestroySmoke))]
	[InlineData(typeof(DestroyObject))]
	[InlineData(typeof(DestroyMuzzle))]
	[InlineData(typeof(HpDamage))]
	public void AnEffectGoesAfterItsClipAndDelay(Type effect)
	{
		GameObject thing = Thing();
		thing.AddComponent<Animator>().AddClip("Puff", 0.5f);
		Component script = thing.AddComponent(effect);
		// Each listed type has a public field named delay, set by reflection, so the expected life
		// is the 0.5 s clip plus the 0.3 s delay, 0.8 s in all.
		effect.GetField("delay").SetValue(script, 0.3f);
		Lives(thing, Time.time + 0.8f);
	}

	[Fact]
	public void DestroyGameObjectWaitsItsTime()
	{
		GameObject thing = Thing();
		thing.AddComponent<DestroyGameObject>().xtimed = 2f;
		Lives(thing, Time.time + 2f);
	}

	[Fact]
	public void BulletManagerWithDelayThreeTakesFourSeconds()
	{
		GameObject thing = Thing();
		thing.AddComponent<BulletManager>().delay = 3;
		// A delay of 3 is expected to remove the object after 4 s.
		Lives(thing, Time.time + 4f);
	}

	[Fact]
	public void TheBackgroundScrollsLeftAndLoops()
	{
		GameObject thing = Thing();
		thing.transform.position = new Vector3(5, 1, 0);
		BackgroundMoveScript background = thing.AddComponent<BackgroundMoveScript>();
		background.scrollSpeed = 2;
		background.scrollOffset = 5;
		Engine.Step();
		Assert.InRange(thing.transform.position.x, 4.5f, 5f);
		Engine.Run(1f);
		// The expected x starts at 5 and drops by 2 units per second, wrapping every 5 units. At
		// Time.time 1.2, Repeat(2.4, 5) = 2.4, so x = 2.6.
		Assert.Equal(5 - Mathf.Repeat(2 * Time.time, 5), thing.transform.position.x, 3);
		float before = thing.transform.position.x;
		Engine.Step();
		Assert.True(thing.transform.position.x < before);
		Engine.Run(3f);
		Assert.InRange(thing.transform.position.x, 0f, 5f);
		Assert.Equal(1f, thing.transform.position.y);
	}

	[Fact]
	public void LimitMapPublishesItsBoundsOnStart()
	{
		LimitMap map = Thing().AddComponent<LimitMap>();
		map.MaxLeftz = -4;
		Engine.Step();
		// Only MaxLeftz was changed; the other three static bounds keep the component's own
		// values.
		Assert.Equal(new[] { -4f, 30f, 10f, 1f }, new[] { LimitMap.MaxLeft, LimitMap.MaxRight, LimitMap.MaxUp, LimitMap.MaxDown });
	}

	[Fact]
	public void LimitRotationCapsTheSpeedKeepingTheWay()
	{
		GameObject thing = Thing();
		Rigidbody2D body = thing.AddComponent<Rigidbody2D>();
		// Kinematic, so gravity does not change the velocity that the component caps.
		body.bodyType = RigidbodyType2D.Kinematic;
		thing.AddComponent<LimitRotation>();
		body.velocity = new Vector2(3, 4);
		Engine.Step();
		// (3, 4) has length 5, so capping to length 1 gives (0.6, 0.8), the same direction.
		Assert.Equal(0.6f, body.velocity.x, 3);
		Assert.Equal(0.8f, body.velocity.y, 3);
	}

	[Fact]
	public void JoyConTurnsByTheAxisAndPushesAlongUp()
	{
		GameObject thing = Thing();
		Rigidbody2D body = thing.AddComponent<Rigidbody2D>();
		body.bodyType = RigidbodyType2D.Kinematic;
		thing.AddComponent<JoyCon>();
		CrossPlatformInputManager.SetAxis("Horizontal", 0.5f);
		Engine.Run(0.2f);
		Assert.Equal(10f, thing.transform.eulerAngles.z, 1);
		Assert.Equal(15f, body.velocity.magnitude, 3);
		// A positive z turn tilts the pushed-along up vector to the left, giving a negative x.
		Assert.True(body.velocity.x < 0);
	}

	[Fact]
	public void BasicSoundsPlaysTheFootstep()
	{
		GameObject thing = Thing();
		BasicSounds sounds = thing.AddComponent<BasicSounds>();
		// FootSounds points at the same object that will hold the AudioSource.
		sounds.FootSounds = thing;
		sounds.SoundWalk = new AudioClip();
		AudioSource source = thing.AddComponent<AudioSource>();
		Engine.Step();
		sounds.EffectWalk();
		Assert.Same(sounds.SoundWalk, source.lastPlayed);
	}

	[Fact]
	public void GetDataValueReadsTheFieldAfterItsName()
	{
		// Expects the text after the key, up to the next "|" or the end.
		Assert.Equal("Ann", GeneralMethod.GetDataValue("Name:Ann|Age:7", "Name:"));
		Assert.Equal("7", GeneralMethod.GetDataValue("Name:Ann|Age:7", "Age:"));
	}
}
