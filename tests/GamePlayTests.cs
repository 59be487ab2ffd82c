/*
 * Checks the battle scene, each test entering it through Game.Play from the main menu. The tests
 * act by clicks, drags, waits and messages sent to the GamePlayController, and judge by objects
 * found by name, slider values, Time.timeScale and Game.Lines, where ads, sounds, scene loads and
 * gizmos appear as text. Several checks rest on the order and counts of those lines, so they fix
 * the sequence in which the game emits them.
 */
using System;
using System.IO;
using Edelweiss.DecalSystem;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	[Fact]
	public void SwitchingPlayersMovesTheViewAndKeepsTheLeftPositionsTurn()
	{
		Game.Play();
		GameObject view = Game.Find("Player");
		// The 30 degree drag turns player 1's view before the switch, and Player1Position is then
		// expected to hold that yaw.
		Game.Do("drag 30 0", "click Player2");
		Assert.Equal(Game.Find("Player2Position").transform.position, view.transform.position);
		Assert.Equal(Game.Find("Player2Position").transform.rotation, view.transform.rotation);
		Assert.Equal(30, Game.Find("Player1Position").transform.rotation.eulerAngles.y, 3);
		Assert.NotNull(Game.Find("Player2Selected"));
		foreach (string other in new[] { "Player1Selected", "Player3Selected", "Player4Selected" }) Assert.Null(Game.Find(other));
		// Going by way of Player4 back to Player1 puts the stored 30 degree yaw back onto the
		// shared view.
		Game.Do("click Player4", "click Player1");
		Assert.Equal(30, view.transform.rotation.eulerAngles.y, 3);
		Assert.NotNull(Game.Find("Player1Selected"));
	}

	[Fact]
	public void PauseAndResumeByButtonOrBackWithTheGateAndTheAds()
	{
		Game.Play();
		Game.Do("click Pause");
		// Pausing halves time instead of stopping it, and the interstitial, banner and
		// gate-closing lines must come in that order.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.NotNull(Game.Find("PausePanel"));
		Assert.Equal(new[] { "ad Heyzap interstitial shown", "ad Admob banner shown", "sound GateClosing (GamePlayController)" }, Game.Lines.GetRange(Game.Lines.IndexOf("ad Heyzap interstitial shown"), 3));
		Game.Do("click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Game.Find("PausePanel"));
		Assert.Contains("ad Admob banner hidden", Game.Lines);
		// One GateClosing line comes from the pause and one from the resume; the opening gate then
		// lasts about two seconds.
		Assert.Equal(2, Game.Count("sound GateClosing (GamePlayController)"));
		Assert.NotNull(Game.Find("OpenGate"));
		Assert.Contains("sound GateOpening (OpenGate)", Game.Lines);
		Game.Do("wait 2.1");
		Assert.Null(Game.Find("OpenGate"));

		// A second Escape right after pausing is ignored, while one after a two-second wait
		// resumes.
		Game.Do("key Escape");
		Assert.NotNull(Game.Find("PausePanel"));
		Game.Do("key Escape");
		Assert.NotNull(Game.Find("PausePanel"));
		Game.Do("wait 2", "key Escape");
		Assert.Null(Game.Find("PausePanel"));
		Assert.Equal(1, Time.timeScale);

		// Once player 3 has taken 100 damage, Escape no longer brings up the pause panel.
		Game.Send("Player3Damaged", 100);
		Game.Do("wait 2.1", "key Escape");
		Assert.Null(Game.Find("PausePanel"));
	}

	[Fact]
	public void ReplayAndMainMenuFromThePauseAndLosePanels()
	{
		Game.Play();
		Game.Do("click Pause", "click Replay");
		// The banner is hidden just before the replayed scene loads: the line before the last
		// scene load must be the hide line.
		Assert.Equal("ad Admob banner hidden", Game.Lines[Game.Lines.LastIndexOf("scene GamePlay") - 1]);
		Assert.Equal(1, Time.timeScale);
		Game.Send("TargetObject", 100);
		Game.Do("wait 0.1", "click Replay");
		// Three loads: the first Play, the replay from the pause panel, and the replay after the
		// TargetObject damage.
		Assert.Equal(3, Game.Count("scene GamePlay"));
		Game.Send("Player1Damaged", 100);
		Game.Do("wait 0.1", "click MainMenu");
		Assert.Equal(2, Game.Count("scene MainMenu"));
		Game.Do("click Play", "wait 0.2", "click Pause", "click MainMenu");
		Assert.Equal(3, Game.Count("scene MainMenu"));
	}

	[Fact]
	public void CaptureSavesNumberedScreenshotsFourTimesTheScreen()
	{
		Game.Play();
		Game.Do("click Capture", "click Capture");
		// Each capture line holds the file path as its second word and the size as its third;
		// Substring(5) drops the path's first five characters to parse its number. The size is
		// 800x480 times four in each dimension.
		string[] first = Game.Lines[Game.Lines.Count - 2].Split(' '), second = Game.Lines[Game.Lines.Count - 1].Split(' ');
		Assert.Equal("3200x1920", first[2]);
		Assert.Equal(int.Parse(first[1].Substring(5)) + 1, int.Parse(second[1].Substring(5)));
		byte[] png = File.ReadAllBytes(second[1]);
		Assert.Equal(new byte[] { 0, 0, 12, 128, 0, 0, 7, 128 }, png.AsSpan(16, 8).ToArray());
		// The screenshots are deleted so runs leave no files behind.
		File.Delete(first[1]);
		File.Delete(second[1]);
	}

	[Fact]
	public void DamageLowersHealthBlinksAndLosesOnce()
	{
		Game.Play();
		Game.Send("Player2Damaged", 30);
		Game.Do("wait 0.6");
		// 30 damage leaves 0.7, so the slider shows health as a share of 100.
		Assert.Equal(0.7f, Game.Slider("Player2Health"), 3);
		Assert.NotNull(Game.Find("Player2BlinkSprite"));
		Game.Send("Player1Damaged", 30);
		Game.Do("wait 0.6");
		Assert.NotNull(Game.Find("Player1BlinkSprite"));
		// 30 damage to player 1 brings no screen flash, and 31 does.
		Assert.Null(Game.Find("ScreenFlashSprite"));
		Game.Send("Player1Damaged", 1);
		Game.Do("wait 0.6");
		Assert.NotNull(Game.Find("ScreenFlashSprite"));
		Assert.Null(Game.Find("LosePanel"));

		Game.Send("Player4Damaged", 100);
		Game.Send("Player3Damaged", 100);
		Game.Do("wait 1");
		Assert.NotNull(Game.Find("LosePanel"));
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(0, Game.Slider("Player4Health"));
		// Two players die in the same frame, yet one interstitial and one GateClosing line show
		// that losing is handled once.
		Assert.Equal(1, Game.Count("ad Admob interstitial shown"));
		Assert.Equal(1, Game.Count("sound GateClosing (GamePlayController)"));
		Assert.Equal("ad Admob banner shown", Game.Lines[Game.Lines.IndexOf("ad Admob interstitial shown") + 1]);
	}

	[Fact]
	public void HealthPickupFillsEveryHealthAndGoes()
	{
		Game.Play();
		Game.Send("Player1Damaged", 50);
		Game.Send("TargetObject", 20);
		Game.Do("wait 0.1");
		Assert.Equal(0.5f, Game.Slider("Player1Health"), 3);
		Game.Do("click HealthPickup");
		Assert.Equal(1, Game.Slider("Player1Health"));
		// After TargetObject takes 20, the pickup refills player health to 1 and the truck to at
		// least 0.99.
		Assert.InRange(Game.Slider("TruckHealth"), 0.99f, 1);
		Assert.Null(Game.Find("HealthPickup"));
	}

	[Fact]
	public void BlinkShowsItsSpriteFourTimesEndsHiddenAndIgnoresCallsMeanwhile()
	{
		Game.Play();
		GameObject blink = Game.Find("Player4Blink"), sprite = blink.GetComponent<BlinkSprite>().thisSprite;
		// Counts off-to-on changes of the sprite over 150 frames; the second call at frame 40 must
		// neither restart nor lengthen the blink.
		blink.SendMessage("BlinkSpriteMethod", SendMessageOptions.RequireReceiver);
		int shown = 0;
		for (int frame = 0; frame < 150; frame++)
		{
			bool was = sprite.activeSelf;
			if (frame == 40) blink.SendMessage("BlinkSpriteMethod", SendMessageOptions.RequireReceiver);
			Host.Frame();
			if (!was && sprite.activeSelf) shown++;
		}
		Assert.Equal(4, shown);
		Assert.False(sprite.activeSelf);
	}

	[Fact]
	public void TheBattleStartsWithAdsTheOpeningGateAndAudibleMusic()
	{
		Game.Play();
		int start = Game.Lines.IndexOf("scene GamePlay");
		Assert.Equal(new[] { "ad Heyzap started", "ad Admob banner hidden" }, Game.Lines.GetRange(start + 1, 2));
		Assert.Equal(1, Game.Count("play BattleMusic (BgMusic)"));
		Assert.Equal(1, Game.Find("BgMusic").GetComponent<AudioSource>().volume);
		Assert.Equal(1, Game.Count("sound GateOpening (StartGate)"));
		// The start gate is still there at 1.9 s and gone by 2.1 s.
		Game.Do("wait 1.9");
		Assert.NotNull(Game.Find("StartGate"));
		Game.Do("wait 0.2");
		Assert.Null(Game.Find("StartGate"));
		Assert.Equal(1, Game.Count("sound GateOpening (StartGate)"));

		// After returning with music and sound switched off, a new battle adds no music or gate
		// lines, so both counts stay 1.
		Game.Do("click Pause", "click MainMenu", "click MusicOn", "click SoundOn", "click Play", "wait 0.2");
		Assert.Equal(1, Game.Count("play BattleMusic (BgMusic)"));
		Assert.Equal(1, Game.Count("sound GateOpening (StartGate)"));
	}

	[Fact]
	public void DecalsGetTheirRenderersAndShowDrawsThePlayerPositions()
	{
		Game.Play();
		Assert.Single(Game.Find("Decals").GetComponent<DS_Decals>().GetComponentsInChildren<DS_DecalsMeshRenderer>());
		Assert.Single(Game.Find("SkinnedDecals").GetComponent<DS_SkinnedDecals>().GetComponentsInChildren<DS_SkinnedDecalsMeshRenderer>());
		// The show command draws gizmos; four red spheres are expected, one of them at (-4, 1.7,
		// 0) with radius 1.
		Game.Do("show");
		Assert.Contains("gizmo sphere RGBA(1.000, 0.000, 0.000, 1.000) at (-4.0, 1.7, 0.0) radius 1", Game.Lines);
		Assert.Equal(4, Game.Lines.FindAll(l => l.StartsWith("gizmo sphere RGBA(1.000, 0.000")).Count);
	}
}
