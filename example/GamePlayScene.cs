using Edelweiss.DecalSystem;
using UnityEngine;

// Scene 1: four player positions before the truck, the view with its camera and weapons, the
// enemies of five waves, the HUD, the ads, the gates and the music.
public static partial class Scenes
{
	static void GamePlay()
	{
		GameObject truck = Make("TargetTruck");
		GameObject[] positions = new GameObject[4], looks = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			positions[i] = Make("Player" + (i + 1) + "Position", null, -12 + 8 * i, 1.7f, 0);
			positions[i].AddComponent<PlayerPositionsPoints>();
			looks[i] = Make("Player" + (i + 1) + "LooksAt", null, -12 + 8 * i, 1.7f, 40);
		}

		GameObject view = Make("Player", null, 0, 1.7f, 0);
		view.tag = "Player";
		view.AddComponent<PlayerController>();
		GameObject eye = Make("Main Camera", view);
		eye.tag = "MainCamera";
		eye.AddComponent<Camera>();
		GameObject weapons = Make("WeaponManager", eye);
		weapons.tag = "WeaponManager";
		WeaponManager manager = weapons.AddComponent<WeaponManager>();
		manager.weapons = new[] { Make("Gun", weapons), Make("MachineGun", weapons), Make("RocketLauncher", weapons) };
		manager.rocketLauncher = manager.weapons[2];

		Make("OurAdController").AddComponent<OurAdController>();
		Make("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
		Make("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();

		GameObject ui = Make("UI Root");
		Make("Background", ui).AddComponent<scaleGUI>();
		GameObject pausePanel = Make("PausePanel", ui), losePanel = Hidden(Make("LosePanel", ui)), levelUpPanel = Hidden(Make("LevelUpPanel", ui));
		GameObject controller = Make("GamePlayController");
		controller.tag = "GamePlayController";
		controller.AddComponent<AudioSource>();
		GamePlayController game = controller.AddComponent<GamePlayController>();
		game.pauseButton = Make("Pause", ui);
		game.resumeButton = Make("Resume", pausePanel);
		game.replayButton = Make("Replay", pausePanel);
		game.mainMenuButton = Make("MainMenu", pausePanel);
		game.pausePanel = pausePanel;
		game.gameOverPanel = losePanel;
		game.retryLevelButton = Make("Replay", losePanel);
		game.mainMenuFromLosePanel = Make("MainMenu", losePanel);
		game.nextLevelButton = Make("NextLevel", levelUpPanel);
		game.mainMenuFromLevelUp = Make("MainMenu", levelUpPanel);
		game.playerControlObject = view;
		game.changeWeaponButton = Make("ChangeWeapon", ui);
		game.shootButton = Make("Shoot", ui);
		game.zoomButton = Make("Zoom", ui);
		game.ImageCaptureButton = Make("Capture", ui);
		game.player1Button = Make("Player1", ui);
		game.player2Button = Make("Player2", ui);
		game.player3Button = Make("Player3", ui);
		game.player4Button = Make("Player4", ui);
		game.player1DamageBar = Make("Player1Health", ui).AddComponent<UISlider>();
		game.player2DamageBar = Make("Player2Health", ui).AddComponent<UISlider>();
		game.player3DamageBar = Make("Player3Health", ui).AddComponent<UISlider>();
		game.player4DamageBar = Make("Player4Health", ui).AddComponent<UISlider>();
		game.TargetObjectDamageBar = Make("TruckHealth", ui).AddComponent<UISlider>();
		game.blinkObject = new GameObject[5];
		game.selectedPlayerSprites = new GameObject[4];
		for (int i = 0; i < 5; i++)
		{
			game.blinkObject[i] = Blink(i < 4 ? "Player" + (i + 1) + "Blink" : "TruckBlink", ui);
			if (i < 4) game.selectedPlayerSprites[i] = Make("Player" + (i + 1) + "Selected", ui);
		}
		game.blinkPlayer = Blink("ScreenFlash", ui);
		game.playerPositions = positions;
		game.gateClosingSound = new AudioClip("GateClosing");
		game.ourAds = GameObject.Find("OurAdController");
		game.openGateObject = Make("OpenGate");
		game.openGateObject.AddComponent<AudioSource>();
		PlayGateSound openGate = game.openGateObject.AddComponent<PlayGateSound>();
		openGate.gateOpenSound = new AudioClip("GateOpening");
		openGate.timeToDisable = 2;
		game.openGateObject.SetActive(false);

		GameObject startGate = Make("StartGate");
		startGate.AddComponent<AudioSource>();
		DisableGameObjectAfterTime gate = startGate.AddComponent<DisableGameObjectAfterTime>();
		gate.gateOpenSound = new AudioClip("GateOpening");
		gate.timeToDisable = 2;

		GameObject music = Make("BgMusic");
		music.AddComponent<BgMusicSetting>().audioSource = Sound(music, "BattleMusic", true);
		Make("Decals").AddComponent<DS_Decals>();
		Make("SkinnedDecals").AddComponent<DS_SkinnedDecals>();
		GameObject pickup = Make("HealthPickup", null, 0, 0, 5);
		pickup.AddComponent<RecieveHealth>();
		// The pickup's button message: a tap calls its AddHealth.
		UIEventListener.Get(pickup).onClick += go => go.SendMessage("AddHealth", SendMessageOptions.DontRequireReceiver);

		Enemies(ui, truck, positions, looks, levelUpPanel, game);
	}

	static GameObject Blink(string name, GameObject ui)
	{
		GameObject icon = Make(name, ui);
		icon.AddComponent<BlinkSprite>().thisSprite = Make(name + "Sprite", icon);
		return icon;
	}
}
