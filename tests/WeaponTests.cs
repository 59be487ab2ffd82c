/*
 * Checks shooting, weapon changes, zoom and view dragging in the battle, each test entering it
 * through Game.Play. Shots go through Game.ShootAt, which turns the view onto a named zone of an
 * enemy and clicks Shoot. A hit shows in the enemy's tag, which becomes "Wave1Killed" on death,
 * and in the Killed label counting kills.
 */
using UnityEngine;
using Xunit;

public class WeaponTests
{
	[Fact]
	public void AHeadShotKillsAtOnceABodyShotAfterTwoALegShotAfterThree()
	{
		Game.Play();
		GameObject rifle = Game.Enemy("B", "Marine_Troop_rifle"), gun = Game.Enemy("A", "Marine_Troop_gun");
		// The first body shot leaves the rifle soldier alive; the second kills it, plays its kill
		// sound last and removes it after 0.1 s.
		Game.ShootAt(rifle, "Body");
		Assert.Equal("Wave1", rifle.tag);
		Game.ShootAt(rifle, "Body");
		Assert.Equal("Wave1Killed", rifle.tag);
		Assert.Equal("sound KillSound (Marine_Troop_rifle)", Game.Lines[Game.Lines.Count - 1]);
		Game.Do("wait 0.1");
		Assert.Null(Game.Enemy("B", "Marine_Troop_rifle"));
		Assert.Equal("1", Game.Find("Killed").GetComponent<UILabel>().text);

		Game.Do("wait 5");
		Game.ShootAt(gun, "Legs");
		Game.ShootAt(gun, "Legs");
		// After two leg shots the gun soldier is tagged P1Enemy, still alive; the third kills it
		// with one of two dying animations.
		Assert.Equal("P1Enemy", gun.tag);
		Game.ShootAt(gun, "Legs");
		Assert.Equal("Wave1Killed", gun.tag);
		Game.Do("wait 0.1");
		Animation dying = gun.GetComponent<Animation>();
		Assert.True(dying.IsPlaying("MG_Die_on_belt") || dying.IsPlaying("MG_Die_squat"));
		Assert.Equal("2", Game.Find("Killed").GetComponent<UILabel>().text);

		Game.Do("wait 1");
		GameObject dropped = Game.Enemy("Drop", "Marine_Troop_gun");
		// One head shot is enough for the soldier under Drop.
		Game.ShootAt(dropped, "Head");
		Assert.Equal("Wave1Killed", dropped.tag);
		Game.Do("drag 0 40", "click Shoot", "wait 0.1");
		Assert.Equal("3", Game.Find("Killed").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ARocketKillsASoldierAnywhereAndTheTankWhichGunShotsLeaveAlone()
	{
		Game.Play();
		// Two clicks go from Gun to RocketLauncher, and one rocket at the legs kills each soldier.
		Game.Do("click ChangeWeapon", "click ChangeWeapon");
		Game.ShootAt(Game.Enemy("B", "Marine_Troop_rifle"), "Legs");
		Game.Do("wait 6");
		Game.ShootAt(Game.Enemy("A", "Marine_Troop_gun"), "Legs");
		Game.ShootAt(Game.Enemy("Drop", "Marine_Troop_gun"), "Legs");
		Game.Do("wait 6");
		GameObject tank = Game.Find("Tank");
		Assert.Equal("3", Game.Find("Killed").GetComponent<UILabel>().text);
		// One more click wraps to Gun, whose shot at the tank's centre leaves it alive; two clicks
		// back to the rocket kill it and bring up Fire.
		Game.Do("click ChangeWeapon");
		Game.ShootAt(tank);
		Assert.Equal("Wave1", tank.tag);
		Game.Do("click ChangeWeapon", "click ChangeWeapon");
		Game.ShootAt(tank);
		Assert.Equal("Wave1Killed", tank.tag);
		Game.Do("wait 0.1");
		Assert.NotNull(Game.Find("Fire"));
	}

	[Fact]
	public void ChangeWeaponShowsTheNextAndEachPlayerKeepsHisOwn()
	{
		Game.Play();
		// ChangeWeapon cycles Gun, MachineGun, RocketLauncher, then Gun again, and each player
		// position keeps its own choice.
		Assert.NotNull(Game.Find("Gun"));
		Assert.Null(Game.Find("MachineGun"));
		Game.Do("click ChangeWeapon");
		Assert.NotNull(Game.Find("MachineGun"));
		Assert.Null(Game.Find("Gun"));
		Game.Do("click Player2");
		Assert.NotNull(Game.Find("Gun"));
		Game.Do("click ChangeWeapon", "click ChangeWeapon", "click Player1");
		Assert.NotNull(Game.Find("MachineGun"));
		Game.Do("click Player2");
		Assert.NotNull(Game.Find("RocketLauncher"));
		Game.Do("click ChangeWeapon");
		Assert.NotNull(Game.Find("Gun"));
		Assert.Null(Game.Find("RocketLauncher"));
	}

	[Fact]
	public void ZoomNarrowsAndWidensTheViewAndSwitchingPlayersEndsIt()
	{
		Game.Play();
		// Zoom toggles the field of view between 30 and 60; switching players while zoomed resets
		// it to 60.
		Game.Do("click Zoom");
		Assert.Equal(30, Camera.main.fieldOfView);
		Game.Do("click Zoom");
		Assert.Equal(60, Camera.main.fieldOfView);
		Game.Do("click Zoom", "click Player3");
		Assert.Equal(60, Camera.main.fieldOfView);
		Game.Do("click Zoom");
		Assert.Equal(30, Camera.main.fieldOfView);
	}

	[Fact]
	public void DraggingTurnsTheViewOnlyWhileTimeRunsAtOne()
	{
		Game.Play();
		Transform view = Game.Find("Player").transform;
		// A drag of 20 and -10 gives a yaw of 20 and an x angle of 10, so the vertical drag's sign
		// is flipped.
		Game.Do("drag 20 -10");
		Assert.Equal(20, view.rotation.eulerAngles.y, 3);
		Assert.Equal(10, view.rotation.eulerAngles.x, 3);
		// While paused at half time, neither dragging nor holding Shoot for a second turns the
		// view or kills anything.
		Game.Do("click Pause", "drag 20 0", "press Shoot", "wait 1", "release Shoot");
		Assert.Equal(20, view.rotation.eulerAngles.y, 3);
		Assert.Equal("0", Game.Find("Killed").GetComponent<UILabel>().text);
	}
}
