/*
 * Tests that drive the game through the Game helper and check what the enemies do: where soldiers
 * stand and face, how much each hit takes off a health slider and how often, rockets, the tank,
 * parachute drops, the helper soldier's choice of target, and how waves, levels and stages advance
 * in PlayerPrefs. Each test begins a run with Game.Play or Game.Start and then moves time on,
 * either frame by frame with Host.Frame or through Game.Do commands such as "wait" and "click".
 * Faces and Attacks are the shared checks that the tests build on.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// Compares directions on the ground plane only, with y dropped from both vectors, and asks for
	/// a cosine above 0.99, which is within about 8 degrees. For example, forward (0,0,1) and a
	/// target offset of (1,0,10) give 10 / sqrt(101) ≈ 0.995, which passes.
	/// </summary>
	static bool Faces(GameObject who, GameObject what)
	{
		Vector3 d = what.transform.position - who.transform.position, f = who.transform.forward;
		return (f.x * d.x + f.z * d.z) / new Vector3(d.x, 0, d.z).magnitude / new Vector3(f.x, 0, f.z).magnitude > 0.99f;
	}

	// Plays on, frame by frame, and checks each drop of that health bar: its size, at least
	// `again` seconds after the last, and (when given) never while the soldier squats.
	static int Attacks(string health, float size, float again, float seconds, EnemyAnimationController pose = null)
	{
		// Starting lastTime at minus again lets the first drop pass the spacing check whatever
		// frame it falls on.
		float last = Game.Slider(health), lastTime = -again;
		int count = 0;
		// Counts 30 frames to a second, so 20 seconds is 600 frames, and frame / 30f turns a frame
		// number back into seconds.
		for (int frame = 1; frame <= seconds * 30; frame++)
		{
			// The pose is read before the frame runs, so it is the pose the soldier held when the
			// drop was dealt.
			bool sitting = pose != null && pose.enemyPresentState == EnemyAnimationController.enemyState.Sitting;
			Host.Frame();
			if (Game.Slider(health) == last) continue;
			// size is a percentage, so 0.2 means the slider falls by 0.002, compared to four
			// decimal places.
			Assert.Equal(size / 100, last - Game.Slider(health), 4);
			Assert.True(frame / 30f - lastTime >= again);
			Assert.False(sitting);
			last = Game.Slider(health);
			lastTime = frame / 30f;
			count++;
		}
		return count;
	}

	[Fact]
	public void SoldiersTakeTheirPlacesAndAttackInTurnWhileStandingAndChangingPose()
	{
		Game.Play();
		GameObject gun = Game.Enemy("A", "Marine_Troop_gun"), rifle = Game.Enemy("B", "Marine_Troop_rifle");
		Assert.Equal("P1Enemy", gun.tag);
		Assert.Equal("Wave1", rifle.tag);
		Assert.InRange(Vector3.Distance(gun.transform.position, new Vector3(-20, 0, 60)), 0, 2);
		Assert.Equal(new Vector3(-12, 0, 25), rifle.transform.position);
		Assert.True(Faces(rifle, Game.Find("TargetTruck")));
		// 0.998 is 1 - 0.2 / 100, so the truck has already taken exactly one hit of size 0.2.
		Assert.Equal(0.998f, Game.Slider("TruckHealth"), 4);

		EnemyAnimationController pose = rifle.GetComponent<EnemyAnimationController>();
		EnemyAnimationController.enemyState was = pose.enemyPresentState;
		float since = 0;
		bool flash = false, firing = false;
		// Over 600 frames, each change of the rifle soldier's pose must come 3.9 to 6.1 seconds
		// after the one before it, and since counts the time in between.
		for (int frame = 0; frame < 600; frame++)
		{
			Host.Frame();
			since += Host.FrameTime;
			// The |= operator keeps a flag set once the muzzle light or a firing animation has
			// shown on any frame.
			flash |= rifle.GetComponent<EnemyController>().lightOfGun.activeSelf;
			firing |= rifle.GetComponent<Animation>().IsPlaying("Fire_standing") || rifle.GetComponent<Animation>().IsPlaying("Fire_squat");
			if (pose.enemyPresentState == was) continue;
			Assert.InRange(since, 3.9f, 6.1f);
			was = pose.enemyPresentState;
			since = 0;
		}
		Assert.True(flash && firing);
		Assert.Contains("sound ShotSound (Marine_Troop_rifle)", Game.Lines);
		Assert.InRange(Vector3.Distance(gun.transform.position, new Vector3(-14, 0, 24)), 2, 6);
		Assert.True(Faces(gun, Game.Find("Player1Position")));
		// With 2 seconds between drops, a 20-second window holds at most 10 hits, and the test
		// asks for at least 3.
		Assert.True(Attacks("Player1Health", 0.2f, 2, 20) >= 3);
		Assert.True(Attacks("TruckHealth", 0.2f, 2, 20, pose) >= 3);
	}

	[Fact]
	public void TheRocketSoldierLaunchesRocketsAndTheTankShellsItsPlayer()
	{
		Game.Play();
		Game.KillWave();
		GameObject tank = Game.Find("Tank");
		// This gives the rocket soldier 4 seconds to land one hit of size 0.4 after the first wave
		// has been killed.
		Assert.True(Attacks("Player2Health", 0.4f, 2, 4) >= 1);
		GameObject rocket = Game.Find("Rocket(Clone)");
		Vector3 launched = rocket.transform.position;
		// After 0.3 seconds the rocket must have climbed more than a unit and moved more than a
		// unit toward negative z.
		Game.Do("wait 0.3");
		Assert.True(rocket.transform.position.y > launched.y + 1);
		Assert.True(rocket.transform.position.z < launched.z - 1);

		// The tank must stop between 4.5 and 5 units short of its positionToAttack.
		Assert.InRange(Vector3.Distance(tank.transform.position, Game.Find("Tank").GetComponent<EnemyControllerTank>().positionToAttack.transform.position), 4.5f, 5);
		Assert.True(Faces(tank, Game.Find("Player4Position")));
		Assert.True(Game.Slider("Player4Health") < 1);
		// With 3 seconds between drops, 10 seconds allows at most 4 hits, and at least 2 are
		// needed.
		Assert.True(Attacks("Player4Health", 0.3f, 3, 10) >= 2);
		Assert.Contains("sound TankShot (Tank)", Game.Lines);
	}

	[Fact]
	public void AParachuteDescendsWhileTimeRunsThenLandsItsSoldierWhoFights()
	{
		Game.Play();
		GameObject parachute = Game.Find("Parachute"), soldier = Game.Enemy("Parachute", "Marine_Troop_gun");
		float height = parachute.transform.position.y;
		Game.Do("wait 1");
		// The parachute sinks about 5 units in a second, checked to one decimal place.
		Assert.Equal(height - 5, parachute.transform.position.y, 1);
		Game.Do("click Pause", "wait 1");
		// While the game is paused for a second, the height must not change.
		Assert.Equal(height - 5, parachute.transform.position.y, 1);
		Game.Do("click Resume");
		// The soldier's controller stays off while he hangs under the parachute.
		Assert.False(soldier.GetComponent<EnemyController>().enabled);
		Game.Do("wait 5");
		Assert.Null(Game.Find("Parachute"));
		Assert.Equal("Drop", soldier.transform.parent.name);
		Assert.True(soldier.GetComponent<Rigidbody>().useGravity);
		Assert.True(soldier.GetComponent<EnemyController>().enabled && soldier.GetComponent<EnemyAnimationController>().enabled);
		Game.Do("wait 4");
		// After 1 + 5 + 4 seconds of play, the soldier must have landed at exactly y = 0.
		Assert.Equal(0, soldier.transform.position.y);
		Assert.Equal("P3Enemy", soldier.tag);
		Assert.True(Game.Slider("Player3Health") < 1);
	}

	[Fact]
	public void TheHelperFiresAtARandomEnemyTaggedWave1UntilItIsKilled()
	{
		int atDrop = 0, atRifle = 0;
		// Six seeds must pick each of the two Wave1 enemies at least once, which shows the target
		// is drawn at random. The game is left in the run for seed 6.
		for (int seed = 1; seed <= 6; seed++)
		{
			Game.Start();
			Random.seed = seed;
			Game.Do("click Play", "wait 0.2");
			if (Faces(Game.Find("HelpingSoldier"), Game.Enemy("Parachute", "Marine_Troop_gun"))) atDrop++;
			if (Faces(Game.Find("HelpingSoldier"), Game.Enemy("B", "Marine_Troop_rifle"))) atRifle++;
		}
		Assert.True(atDrop > 0 && atRifle > 0);
		// Whichever enemy the helper faces in that last run is the one it is firing at.
		GameObject helper = Game.Find("HelpingSoldier"), target = Faces(helper, Game.Enemy("B", "Marine_Troop_rifle")) ? Game.Enemy("B", "Marine_Troop_rifle") : Game.Enemy("Parachute", "Marine_Troop_gun");
		Assert.True(helper.GetComponent<Animation>().IsPlaying("MR_Fire_squat"));
		Assert.Contains("sound HelperShot (HelpingSoldier)", Game.Lines);
		Game.ShootAt(target, "Head");
		Game.Do("wait 0.1");
		// Once the target has been shot in the head, the helper must have turned away from it
		// within 0.1 seconds.
		Assert.False(Faces(helper, target));
	}

	[Fact]
	public void WavesComeInTurnAndLevelOneEndsAfterTheSecond()
	{
		Game.Play();
		// Level one opens with 0 kills out of 3.
		Assert.Equal("0", Game.Find("Killed").GetComponent<UILabel>().text);
		Assert.Equal("/3", Game.Find("Total").GetComponent<UILabel>().text);
		Assert.NotNull(Game.Find("WaveGenerateMsg"));
		Game.Do("wait 3");
		Assert.Null(Game.Find("WaveGenerateMsg"));
		Game.KillWave();
		Assert.Equal("/5", Game.Find("Total").GetComponent<UILabel>().text);
		Assert.NotNull(Game.Find("Tank"));
		Assert.NotNull(Game.Find("WaveGenerateMsg"));
		Game.KillWave();
		// At the end of the level, time runs at half speed and LevelNo moves on to 2.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.NotNull(Game.Find("LevelUpPanel"));
		Assert.Null(Game.Find("number1"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		// The banner ad must be followed directly by the interstitial in the output lines.
		Assert.Equal(new[] { "ad Admob banner shown", "ad Heyzap interstitial shown" }, Game.Lines.GetRange(Game.Lines.IndexOf("ad Admob banner shown"), 2));

		Game.Do("click NextLevel");
		// NextLevel loads the GamePlay scene a second time.
		Assert.Equal(2, Game.Count("scene GamePlay"));
		Game.KillWave();
		Game.KillWave();
		Assert.NotNull(Game.Enemy("E", "Marine_Troop_gun"));
		Assert.True(Game.Enemy("E", "Marine_Troop_gun").activeInHierarchy);
		Assert.Null(Game.Find("LevelUpPanel"));
	}

	[Fact]
	public void AfterLevelFiveTheStageRisesAndAfterStageThreeStartsOver()
	{
		// Both stages start at level 5, which has five waves. Stage 1 must move on to stage 2, and
		// stage 3 must wrap back to stage 1. Either way LevelNo returns to 1.
		foreach (int stage in new[] { 1, 3 })
		{
			Game.Start();
			PlayerPrefs.SetInt("LevelNo", 5);
			PlayerPrefs.SetInt("StageNo", stage);
			Game.Restart();
			Game.Do("click Play", "wait 0.2");
			for (int wave = 1; wave <= 5; wave++)
			{
				Assert.Null(Game.Find("LevelUpPanel"));
				Game.KillWave();
			}
			Assert.NotNull(Game.Find("LevelUpPanel"));
			Assert.NotNull(Game.Find(stage == 1 ? "number1" : "number3"));
			Assert.Equal(stage == 1 ? 2 : 1, PlayerPrefs.GetInt("StageNo"));
			Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		}
		// This click follows the stage-3 pass, so play resumes at level one with its total of 3.
		Game.Do("click NextLevel");
		Assert.Equal(1, Constants.LevelNo);
		Assert.Equal("/3", Game.Find("Total").GetComponent<UILabel>().text);
	}
}
