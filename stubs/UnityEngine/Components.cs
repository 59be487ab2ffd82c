// Stand-in for Unity 4's UnityEngine (not the engine): sound, animation and rigid bodies. Sound is
// a line on the host's output; every clip is blank and 1 s long; bodies move plainly.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play() { Host.Say("play " + Name(clip) + " (" + name + ")"); }
		public void Stop() { Host.Say("stop " + Name(clip) + " (" + name + ")"); }
		public void PlayOneShot(AudioClip oneShot) { Host.Say("sound " + Name(oneShot) + " (" + name + ")"); }
		static string Name(AudioClip c) { return c == null ? "no clip" : c.name; }
	}

	public enum WrapMode { Default = 0, Once = 1 }

	public class AnimationClip
	{
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		public WrapMode wrapMode { get { return clip.wrapMode; } set { clip.wrapMode = value; } }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		List<string> queued = new List<string>();
		string playing;
		float time;

		public AnimationClip GetClip(string name)
		{
			if (!clips.ContainsKey(name)) clips[name] = new AnimationClip();
			return clips[name];
		}

		public AnimationState this[string name] { get { return new AnimationState { clip = GetClip(name) }; } }

		public bool Play(string name)
		{
			playing = name;
			time = 0;
			return true;
		}

		public void PlayQueued(string name)
		{
			if (playing == null) Play(name);
			else queued.Add(name);
		}

		public void Stop()
		{
			playing = null;
			queued.Clear();
		}

		public bool IsPlaying(string name) { return playing == name; }

		// A clip that is not Once plays on; a Once clip stops after its second, and the first
		// queued clip follows.
		internal void Advance(float deltaTime)
		{
			time += deltaTime;
			if (playing != null && time >= 1 && GetClip(playing).wrapMode == WrapMode.Once) playing = null;
			if (playing == null && queued.Count > 0)
			{
				Play(queued[0]);
				queued.RemoveAt(0);
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		// The force acts for one physics step of 0.02 s on a body of mass 1.
		public void AddRelativeForce(float x, float y, float z)
		{
			velocity = velocity + transform.rotation * new Vector3(x, y, z) * 0.02f;
		}

		internal void Advance(float deltaTime)
		{
			if (useGravity) velocity.y -= 9.81f * deltaTime;
			Vector3 p = transform.position + velocity * deltaTime;
			if (useGravity && p.y <= 0)
			{
				p.y = 0;
				velocity = Vector3.zero;
			}
			transform.position = p;
		}
	}
}
