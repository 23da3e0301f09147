// Stand-in for the Unity engine's value types, physics, rendering and audio components and assets:
// only the members that src/ calls. Nothing is drawn or heard; the state is kept for the scripts.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	// Kept as Euler angles in degrees, 0 to 360, which is all the scripts read or turn.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion (); } }

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (Wrap (x), Wrap (y), Wrap (z)) };
		}

		static float Wrap (float angle) { return ((angle % 360) + 360) % 360; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public bool isTrigger = true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying = true;

		public void Stop () { isPlaying = false; }
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	// No animation or sound device here: these calls have nothing to drive.
	public class Animator : Component
	{
		public void SetFloat (string name, float value) { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip, float volumeScale = 1) { }
	}

	public class AudioClip : Object { }

	public class Material : Object { }

	public class Sprite : Object { }
}
