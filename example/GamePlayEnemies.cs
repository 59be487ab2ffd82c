using UnityEngine;

// Scene 1's enemies: five waves of soldiers (wave 1 with a parachute drop, wave 2 with the tank),
// the wave controller and its HUD, and the helper soldier.
public static partial class Scenes
{
	static void Enemies(GameObject ui, GameObject truck, GameObject[] positions, GameObject[] looks, GameObject levelUpPanel, GamePlayController game)
	{
		WaveController waves = Make("WaveController").AddComponent<WaveController>();
		game.waveController = waves;
		waves.Players = positions;
		waves.PlayerLooksAt = looks;
		waves.killedSoilderLabel = Make("Killed", ui).AddComponent<UILabel>();
		waves.totalSoildersLabel = Make("Total", ui).AddComponent<UILabel>();
		waves.waveClearMsg = Make("WaveClearMsg", ui);
		waves.waveMsgLabel = waves.waveClearMsg.AddComponent<UILabel>();
		waves.waveGenerateMsg = Make("WaveGenerateMsg", ui);
		waves.generatedWaveMsg = waves.waveGenerateMsg.AddComponent<UILabel>();
		waves.levelUpPanel = waves.missionCompletedPanel = levelUpPanel;
		waves.number1 = Hidden(Make("number1", levelUpPanel));
		waves.number2 = Hidden(Make("number2", levelUpPanel));
		waves.number3 = Hidden(Make("number3", levelUpPanel));
		waves.OurAds = game.ourAds;

		waves.wave1 = new[] { Soldier("Marine_Troop_gun", Make("A"), positions[0], Spot(-14, 24), Spot(-20, 60)), Soldier("Marine_Troop_rifle", Make("B"), truck, Spot(-12, 25), null) };
		GameObject parachute = Make("Parachute", Make("Drop"));
		ParachuteMovement drop = parachute.AddComponent<ParachuteMovement>();
		drop.startPosition = Make("Sky", null, 8, 30, 30);
		drop.endPosition = Spot(8, 30);
		drop.enemyAttached = Soldier("Marine_Troop_gun", parachute, positions[2], Spot(6, 20), null);
		drop.enemyAttached.rigidbody.useGravity = false;
		drop.enemyAttached.SetActive(true);
		waves.wave1ParacuteEnemy1 = new[] { Hidden(parachute) };
		waves.wave2 = new[] { Soldier("Marine_Troop_RocketGun", Make("C"), positions[1], Spot(-4, 30), Spot(-4, 60)), Tank(positions[3]) };
		waves.wave3 = new[] { Soldier("Marine_Troop_gun", Make("E"), positions[3], Spot(12, 26), Spot(12, 60)) };
		waves.wave4 = new[] { Soldier("Marine_Troop_rifle", Make("D"), positions[2], Spot(4, 30), null) };
		waves.wave5 = new[] { Soldier("Marine_Troop_gun", Make("G"), positions[0], Spot(-12, 30), Spot(-12, 60)) };

		GameObject helper = Make("HelpingSoldier", null, 0, 1.7f, 2);
		helper.AddComponent<Animation>();
		helper.AddComponent<AudioSource>();
		HelpingSoilderController helping = helper.AddComponent<HelpingSoilderController>();
		helping.lightOfGun = Hidden(Make("MuzzleFlash", helper, 0, 0, 0.6f));
		helping.fireClip = new AudioClip("HelperShot");
	}

	static GameObject Spot(float x, float z) { return Make("Spot", null, x, 0, z); }

	static GameObject Hidden(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	// A soldier of the given kind (its name), with head, body and legs colliders, hidden until
	// its wave comes.
	static GameObject Soldier(string name, GameObject parent, GameObject target, GameObject spot, GameObject start)
	{
		GameObject soldier = Make(name, parent);
		soldier.tag = "Wave1";
		soldier.AddComponent<Animation>();
		soldier.AddComponent<AudioSource>();
		soldier.AddComponent<Rigidbody>();
		soldier.AddComponent<EnemyDamage>().killSound = new AudioClip("KillSound");
		EnemyController controller = soldier.AddComponent<EnemyController>();
		controller.lightOfGun = Hidden(Make("MuzzleFlash", soldier, 0, 1.4f, 0.6f));
		controller.targetToLookAt = target;
		controller.positionToAttack = spot;
		controller.startPosition = start;
		controller.timeToAttackAgain = 2;
		soldier.AddComponent<EnemyAnimationController>().audioClips = new[] { new AudioClip("ShotSound"), new AudioClip("GunSound") };
		Zone(soldier, "Head", 1.7f, 0.25f, "EnemyHead");
		Zone(soldier, "Body", 1.05f, 0.35f, "EnemyBody");
		Zone(soldier, "Legs", 0.35f, 0.35f, "EnemyLegsAndSolders");
		if (name == "Marine_Troop_RocketGun")
		{
			LaunchRocket launcher = soldier.AddComponent<LaunchRocket>();
			launcher.Position = Make("LaunchPoint", soldier, 0, 1.5f, 0.5f);
			launcher.Rocket = Make("Rocket");
			launcher.Rocket.AddComponent<Rigidbody>();
			launcher.Rocket.AddComponent<LaunherStart>();
			Host.Prefab(launcher.Rocket);
		}
		return Hidden(soldier);
	}

	static void Zone(GameObject soldier, string name, float height, float radius, string tag)
	{
		GameObject zone = Make(name, soldier, 0, height, 0);
		zone.tag = tag;
		zone.AddComponent<SphereCollider>().radius = radius;
		zone.AddComponent<ApplyDamageToRoot>().targetToSendMessage = soldier;
	}

	static GameObject Tank(GameObject target)
	{
		GameObject tank = Make("Tank");
		tank.tag = "Wave1";
		tank.AddComponent<Animation>();
		tank.AddComponent<AudioSource>();
		tank.AddComponent<SphereCollider>().radius = 2;
		EnemyControllerTank controller = tank.AddComponent<EnemyControllerTank>();
		controller.lightOfGun = Hidden(Make("MuzzleFlash", tank, 0, 2, 3));
		controller.fireOnDestroy = Hidden(Make("Fire", tank));
		controller.audioClip = new AudioClip("TankShot");
		controller.targetToLookAt = target;
		controller.positionToAttack = Spot(14, 35);
		controller.startPosition = Spot(20, 70);
		controller.timeToAttackAgain = 3;
		return Hidden(tank);
	}
}
