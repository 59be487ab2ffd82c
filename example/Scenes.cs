using UnityEngine;

// The scenes Unity would load, built from the scripts' own fields; art is left out.
public static partial class Scenes
{
	public static void Register()
	{
		Host.AddScene("MainMenu", MainMenu);
		Host.AddScene("GamePlay", GamePlay);
		Host.AddScene("Equipment", Equipment);
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static AudioSource Sound(GameObject o, string clip, bool loop)
	{
		AudioSource source = o.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip);
		source.loop = loop;
		return source;
	}

	static void MainMenu()
	{
		GameObject ui = Make("UI Root");
		Make("Background", ui).AddComponent<scaleGUI>();
		MainMenuController menu = Make("MainMenuController").AddComponent<MainMenuController>();
		menu.playButton = Make("Play", ui);
		menu.moreGamesButton = Make("MoreGames", ui);
		menu.progressBar = Make("Progress", ui).AddComponent<UISlider>();
		GameObject music = Make("MenuMusic");
		Sound(music, "MenuMusic", true);
		PlaySound sound = music.AddComponent<PlaySound>();
		sound.soundOnButton = Make("SoundOn", music);
		sound.soundOffButton = Make("SoundOff", music);
		sound.BGMusicOn = Make("MusicOn", music);
		sound.BGMusicOff = Make("MusicOff", music);
	}
}
