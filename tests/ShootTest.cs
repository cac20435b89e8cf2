/*
 * Checks aiming by drag, what a shot hits at each yaw in Level1, the green bottle's blast, hostage
 * and ghost hits, running out of bullets, and the bullet's physics. Aim turns the view at 0.2
 * degrees a pixel, so each test reaches a target by its yaw from straight ahead, then reads the
 * HUD texts and the scene objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootTest : GameTest
{
	[Fact]
	public void DragTurnsTheViewWithinItsLimitsAndAStillFingerStopsIt()
	{
		Play();
		Transform view = Camera.main.transform;
		// A 50 by 25 pixel drag gives 10 degrees of yaw and a pitch of -5, read back as 355.
		Scenes.Drag(50, 25);
		Assert.Equal(10, view.eulerAngles.y, 3);
		Assert.Equal(355, view.eulerAngles.x, 3);
		// Yaw goes on to 210, that is 10 plus 200, while pitch stops at 85 instead of going
		// further.
		Scenes.Drag(1000, -1000);
		Assert.Equal(210, view.eulerAngles.y, 3);
		Assert.Equal(85, view.eulerAngles.x, 3);

		Host.Touch(Scenes.DragStart, TouchPhase.Began);
		Host.Frame();
		Host.Touch(new Vector2(690, 300), TouchPhase.Moved, new Vector2(50, 0));
		Host.Frame();
		Host.Touch(new Vector2(690, 300), TouchPhase.Stationary);
		Host.Frame();
		// Only the one 50-pixel move counts, adding 10 degrees, because the stationary touch stops
		// the turn.
		Assert.Equal(220, view.eulerAngles.y, 3);

		// A finger dragged onto the shoot button and lifted there stops the view as well.
		Host.Touch(new Vector2(740, 300), TouchPhase.Moved, new Vector2(50, 0));
		Host.Frame();
		Host.Touch(Scenes.Center("shoot-button"), TouchPhase.Moved, new Vector2(300, -200));
		Host.Frame();
		Host.Touch(Scenes.Center("shoot-button"), TouchPhase.Ended);
		Host.Frame();
		float yaw = view.eulerAngles.y;
		Host.Frames(1);
		Assert.Equal(yaw, view.eulerAngles.y, 3);
	}

	[Fact]
	public void AShotHitsWhatTheViewPointsAt()
	{
		GameManager gm = Play();
		Shoot();
		Assert.Equal(new[] { "Shoot" }, Find("Gun1").GetComponent<Animation>().played);
		Assert.Equal(new[] { "gunshot" }, SoundController.Static.GetComponent<AudioSource>().played.Select(c => c.name));
		Assert.NotNull(Find("Bullet(Clone)"));
		Assert.Null(Find("Box"));
		// The first shot, straight ahead, takes the Box, and the bullet count then reads 11.
		Assert.Equal(new[] { "0", "5", "11" }, new[] { Text("ScoreText"), Text("TargetText"), Text("BulletText") });

		Aim(50);
		int time = gm.time;
		Shoot();
		Assert.Null(Find("SpecialBottle"));
		Assert.Equal(new[] { "30", "4", "12" }, new[] { Text("ScoreText"), Text("TargetText"), Text("BulletText") });
		// The special bottle adds 800 to the time, less the 2 that pass during the tap.
		Assert.Equal(time - 2 + 800, gm.time);
	}

	[Fact]
	public void TheGreenBottleBlastsAndItsEffectsRemoveThemselves()
	{
		Play();
		Aim(60);
		Shoot();
		GameObject green = Find("GreenBottle");
		Assert.Equal(new[] { "Blast" }, green.GetComponent<Animator>().triggers);
		// The blast leaves the bottle in place with its collider off and slow motion off. Its
		// particles are gone by 1.6 seconds, and the bottle itself by 2.1.
		Assert.False(green.GetComponent<SphereCollider>().enabled);
		Assert.False(Camera.main.GetComponent<SlowMotion>().enabled);
		Assert.Equal(new[] { "10", "4" }, new[] { Text("ScoreText"), Text("TargetText") });
		Host.Frames(1.4f);
		Assert.NotNull(Find("Particles(Clone)"));
		Host.Frames(0.2f);
		Assert.Null(Find("Particles(Clone)"));
		Assert.NotNull(Find("GreenBottle"));
		Host.Frames(0.5f);
		Assert.Null(Find("GreenBottle"));
	}

	[Fact]
	public void AHostageHitShowsThePopUpAndAGhostDies()
	{
		GameManager gm = Play();
		Aim(10);
		Shoot();
		Assert.Equal(new[] { "Death" }, Find("Ghost").GetComponent<Animator>().triggers);
		Host.Frames(1.1f);
		Assert.Null(Find("Ghost"));

		// From yaw 10, Aim(-50) turns the view to -40, where the hostage stands; hitting it ends
		// play and opens the continue popup.
		Aim(-50);
		Shoot();
		Assert.Equal("Body", gm.deathType);
		Assert.True(Find("Hostage").GetComponent<TargetCharacter>().isDeath);
		Assert.Equal(new[] { "Death" }, Find("Hostage").GetComponent<Animator>().triggers);
		Assert.True(Continue().popUp.activeInHierarchy);
		Assert.Equal("Watch Video To Continue Game.", Continue().resonText.text);
		Assert.Equal("0", Text("ScoreText"));
	}

	[Fact]
	public void TheLastBulletFiresAndThenTheVideoIsOfferedForBullets()
	{
		GameManager gm = Play();
		GameManager.bulletcount = gm.btscount = 1;
		Aim(20);
		Shoot();
		Assert.Null(Find("BlueBottle"));
		Assert.Equal("0", Text("BulletText"));
		Assert.False(Continue().popUp.activeInHierarchy);
		// The popup for bullets waits half a second after the last one fires.
		Host.Frames(0.5f);
		Assert.True(Continue().popUp.activeInHierarchy);
		Assert.Equal("Watch Video To Add Bullets.", Continue().resonText.text);
	}

	[Fact]
	public void ABulletIsPushedEachStepAndScoresOneHit()
	{
		Play();
		Shoot();
		Bullet bullet = Find("Bullet(Clone)").GetComponent<Bullet>();
		Rigidbody body = bullet.GetComponent<Rigidbody>();
		float pushed = body.relativeForce.z;
		Host.Frame();
		// Each frame adds 15000 to the bullet's forward relative force.
		Assert.Equal(pushed + 15000, body.relativeForce.z);

		bullet.OnCollisionEnter(new Collision(Find("YellowBottle")));
		// Only the first collision counts: the pink bottle survives, and the bullet is destroyed.
		bullet.OnCollisionEnter(new Collision(Find("PinkBottle")));
		Host.Frame();
		Assert.Null(Find("YellowBottle"));
		Assert.NotNull(Find("PinkBottle"));
		Assert.Null(Find("Bullet(Clone)"));
		Assert.Equal(new[] { "10", "4" }, new[] { Text("ScoreText"), Text("TargetText") });
	}

	[Fact]
	public void ShootingsButtonSpawnsAPushedBulletAndTakesOne()
	{
		Play();
		Host.Tap(Scenes.Center("fire-button"));
		// The fire button spawns a bullet with a forward force of 20000 and takes one bullet from
		// the 10.
		Assert.Equal(20000, Find("Bullet(Clone)").GetComponent<Rigidbody>().force.z, 1);
		Assert.Equal(9, GameManager.bulletcount);
		Assert.Equal("9", Text("BulletText"));
	}
}
