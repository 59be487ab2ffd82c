// Stand-in for Unity 4's UnityEngine (not the engine): time, input, screen, application, saved
// settings, logging, gizmos and the attributes the scripts use. The host (Host.cs) feeds the input.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return key == Host.key; }
		public static bool GetKeyDown(KeyCode key) { return key == Host.key; }
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? Host.drag.x : axisName == "Mouse Y" ? Host.drag.y : 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 480, while Unity reports the real window or device size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static bool fullScreen;
	}

	public class AsyncOperation
	{
		public float progress;
		internal int level;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Host.scenes[loadedLevel].Key; } }
		public static void LoadLevel(int index) { Host.pending = new AsyncOperation { level = index, progress = 0.9f }; }
		public static void LoadLevel(string name) { LoadLevel(Host.scenes.FindIndex(s => s.Key == name)); }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Host.pending = new AsyncOperation { level = index };
			return Host.pending;
		}

		public static void OpenURL(string url) { Host.Say("open URL " + url); }

		public static void Quit()
		{
			Host.Quit = true;
			Host.Say("quit");
		}

		// A blank black PNG of the screen's size times superSize.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			int w = Screen.width * superSize, h = Screen.height * superSize;
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[w + 1];
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			using (FileStream png = File.Create(filename))
			{
				png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				Chunk(png, "IHDR", Concat(BigEndian(w), BigEndian(h), new byte[] { 8, 0, 0, 0, 0 }));
				Chunk(png, "IDAT", pixels.ToArray());
				Chunk(png, "IEND", new byte[0]);
			}
			Host.Say("screenshot " + filename + " " + w + "x" + h);
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] typed = Concat(Encoding.ASCII.GetBytes(type), data);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] all = Concat(BigEndian(data.Length), typed, BigEndian((int)~crc));
			png.Write(all, 0, all.Length);
		}

		static byte[] BigEndian(int v) { return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static byte[] Concat(params byte[][] parts)
		{
			List<byte> all = new List<byte>();
			foreach (byte[] p in parts) all.AddRange(p);
			return all.ToArray();
		}
	}

	// Kept in the host's PlayerPrefs file, one "key=value" a line, written when a value changes.
	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			int v;
			return Host.prefs.TryGetValue(key, out v) ? v : 0;
		}

		public static void SetInt(string key, int value)
		{
			int old;
			if (Host.prefs.TryGetValue(key, out old) && old == value) return;
			Host.prefs[key] = value;
			if (Host.PrefsFile == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in Host.prefs) lines.Add(p.Key + "=" + p.Value);
			File.WriteAllLines(Host.PrefsFile, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log.WriteLine(message); }
		public static void LogWarning(object message) { Host.Log.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Host.Log.WriteLine("Error: " + message); }
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
			if (Host.drawingGizmos) Host.Say("gizmo sphere " + color + " at " + center + " radius " + radius);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
