using System;
using System.Globalization;
using UnityEngine;

// Turns one typed line into the touches, keys and waits a player gives; every command runs at
// least one frame. A line it can't take prints why and is skipped.
public static class Commands
{
	public static bool Do(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		float a = 0, b = 0;
		KeyCode key;
		if (words.Length == 0) return false;
		switch (words[0])
		{
			case "click":
			case "press":
			case "release":
				GameObject touched = words.Length == 2 ? GameObject.Find(words[1]) : null;
				if (touched == null) return Refuse("no active object " + (words.Length == 2 ? words[1] : "named"));
				if (words[0] != "release") touched.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				if (words[0] != "press")
				{
					touched.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					touched.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				}
				Host.Frame();
				return true;
			case "key":
				if (words.Length != 2 || !Enum.TryParse(words[1], out key)) return Refuse("no such key");
				Host.Press(key);
				return true;
			case "drag":
				if (words.Length != 3 || !Number(words[1], out a) || !Number(words[2], out b)) return Refuse("drag takes DX DY");
				Host.Drag(a, b);
				return true;
			case "wait":
				if (words.Length != 2 || !Number(words[1], out a)) return Refuse("wait takes SECONDS");
				Host.Run(a);
				return true;
			case "show":
				Show();
				Host.Frame();
				return true;
		}
		return Refuse("unknown command " + words[0]);
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static bool Refuse(string why)
	{
		Host.Output("can't: " + why);
		return false;
	}

	static void Show()
	{
		foreach (GameObject o in Host.Objects)
		{
			if (!o.activeInHierarchy) continue;
			string line = Path(o) + " [" + o.tag + "] " + o.transform.position;
			UILabel label = o.GetComponent<UILabel>();
			UISlider slider = o.GetComponent<UISlider>();
			Camera camera = o.GetComponent<Camera>();
			if (label != null) line += " \"" + label.text + "\"";
			if (slider != null) line += " value " + slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture);
			if (camera != null) line += " field of view " + camera.fieldOfView;
			Host.Output(line);
		}
		Host.DrawGizmos();
	}

	static string Path(GameObject o)
	{
		return o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
	}
}
