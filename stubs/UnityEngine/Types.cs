// Stand-in for the Unity engine (not the engine itself): values, placeholder assets, sound and the
// components that the scripts use. Physics is not simulated; art is blank placeholders.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Max(0f, Math.Min(1f, t));
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	/// <summary>
	/// Holds a rotation as Euler angles from 0 to 360.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; private set; }

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }

		/// <summary>
		/// Unlike Unity's PingPong, a negative t is not wrapped first: t -0.5 with length 1 gives
		/// -0.5 here and 0.5 in Unity.
		/// </summary>
		public static float PingPong(float t, float length)
		{
			float m = t % (2 * length);
			return length - Math.Abs(m - length);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// The maximum is left out.
		/// </summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Say("sound " + clip.name + " plays");
		}

		public void Stop()
		{
			if (isPlaying)
				Engine.Say("sound " + clip.name + " stops");
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) { Engine.Say("sound " + clip.name + " plays"); }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Canvas : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// This stub only prints the name, while Unity's Animation.Play runs the default clip and
		/// returns a bool.
		/// </summary>
		public void Play() { Engine.Say("animation " + name + " plays"); }
	}
}
