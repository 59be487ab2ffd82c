/*
 * Checks the main menu. Game.Start deletes the prefs file so a first run sees nothing saved, while
 * Game.Restart keeps it to test what outlives a restart. The tests read PlayerPrefs, Constants,
 * the on/off buttons found by name, the music lines and the load progress slider; the last one
 * instead steps Noise frame by frame.
 */
using System;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void FirstStartSavesSoundOnAndLevelOneThenLaterStartsReadTheSavedNumbers()
	{
		Game.Start();
		Assert.Contains("play MenuMusic (MenuMusic)", Game.Lines);
		Assert.NotNull(Game.Find("SoundOn"));
		Assert.NotNull(Game.Find("MusicOn"));
		Assert.Null(Game.Find("SoundOff"));
		Assert.Null(Game.Find("MusicOff"));
		// A first start writes 1 into all five keys.
		foreach (string key in new[] { "SoundSet", "Sound", "BGSound", "StageNo", "LevelNo" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(1, Constants.LevelNo);

		// Values written straight into PlayerPrefs must reach Constants on restart, showing that
		// saved numbers are read rather than reset.
		PlayerPrefs.SetInt("StageNo", 2);
		PlayerPrefs.SetInt("LevelNo", 3);
		Game.Restart();
		Assert.Equal(2, Constants.StageNo);
		Assert.Equal(3, Constants.LevelNo);
	}

	[Fact]
	public void SoundAndMusicButtonsSwitchSaveAndOutliveARestart()
	{
		Game.Start();
		// Clicking the On buttons turns both off: the keys become 0, the menu music's stop line
		// comes last, and the Off buttons appear.
		Game.Do("click SoundOn", "click MusicOn");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("BGSound"));
		Assert.Equal("stop MenuMusic (MenuMusic)", Game.Lines[Game.Lines.Count - 1]);
		Assert.NotNull(Game.Find("SoundOff"));
		Assert.NotNull(Game.Find("MusicOff"));

		Game.Restart();
		// With music saved off, the restarted menu never starts its music.
		Assert.DoesNotContain("play MenuMusic (MenuMusic)", Game.Lines);
		Assert.NotNull(Game.Find("SoundOff"));
		Assert.Null(Game.Find("MusicOn"));
		Game.Do("click SoundOff", "click MusicOff");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Contains("play MenuMusic (MenuMusic)", Game.Lines);

		Game.Restart();
		Assert.Contains("play MenuMusic (MenuMusic)", Game.Lines);
		Assert.NotNull(Game.Find("SoundOn"));
		Assert.NotNull(Game.Find("MusicOn"));
	}

	[Fact]
	public void PlayShowsTheLoadsProgressThenLoadsTheGameAndIgnoresASecondClick()
	{
		Game.Start();
		Assert.Null(Game.Find("Progress"));
		Game.Do("click Play", "click Play");
		UISlider progress = Game.Find("Progress").GetComponent<UISlider>();
		// The second click is ignored: the slider still goes from 1/3 to 2/3 to 1, one step per
		// 0.03 s wait, and GamePlay loads only on the last step.
		Assert.Equal(1 / 3f, progress.sliderValue, 3);
		Game.Do("wait 0.03");
		Assert.Equal(2 / 3f, progress.sliderValue, 3);
		Assert.DoesNotContain("scene GamePlay", Game.Lines);
		Game.Do("wait 0.03");
		Assert.Equal(1, progress.sliderValue, 3);
		Assert.Contains("scene GamePlay", Game.Lines);
	}

	[Fact]
	public void MoreGamesOpensItsPage()
	{
		Game.Start();
		Game.Do("click MoreGames");
		Assert.StartsWith("open URL https://", Game.Lines[Game.Lines.Count - 1]);
	}

	[Fact]
	public void BackQuits()
	{
		Game.Start();
		Assert.False(Host.Quit);
		Game.Do("key Escape");
		Assert.True(Host.Quit);
		Assert.Equal("quit", Game.Lines[Game.Lines.Count - 1]);
	}

	[Fact]
	public void BackgroundStretchesToTheScreensAspectInFullScreen()
	{
		Game.Start();
		// The background's x scale equals the 800 by 480 screen's aspect.
		Assert.Equal(800 / 480f, Game.Find("Background").transform.localScale.x, 4);
		Assert.True(Screen.fullScreen);
	}

	[Fact]
	public void NoiseStaysWithinOneAndChangesSmoothly()
	{
		Game.Start();
		// Noise(1) is sampled once per frame for 300 frames: each value lies within -1 to 1,
		// neighbours differ by under 0.2, and total movement above 0.5 shows it does change.
		Noise noise = new Noise(1);
		float last = noise.Update(), change = 0;
		for (int i = 0; i < 300; i++)
		{
			Host.Frame();
			float value = noise.Update();
			Assert.InRange(value, -1, 1);
			Assert.True(Math.Abs(value - last) < 0.2f);
			change += Math.Abs(value - last);
			last = value;
		}
		Assert.True(change > 0.5f);
	}
}
