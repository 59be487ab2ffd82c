// Stand-in for Unity 4's UnityEngine (not the engine): sound, animation, rigid bodies, the camera and
// ray casts. Sound is a line on the host's output; every clip is blank and 1 s long; bodies move
// plainly; rays meet sphere colliders.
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

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}
	}

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// The nearest active sphere collider that the ray meets.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (GameObject o in Host.objects)
			{
				SphereCollider s = o.activeInHierarchy ? o.GetComponent<SphereCollider>() : null;
				if (s == null) continue;
				Vector3 m = origin - s.transform.position;
				float b = Vector3.Dot(m, d), c = Vector3.Dot(m, m) - s.radius * s.radius, disc = b * b - c;
				if (disc < 0 || (c > 0 && b > 0)) continue;
				float t = System.Math.Max(0, -b - (float)System.Math.Sqrt(disc));
				if (t < hitInfo.distance) hitInfo = new RaycastHit { collider = s, distance = t };
			}
			return hitInfo.collider != null;
		}
	}
}
