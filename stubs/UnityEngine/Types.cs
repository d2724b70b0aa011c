// Stand-in for the Unity engine: value types, assets, audio, camera and physics.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1)
		{
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}

		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	// There are no colliders here, so a ray hits nothing.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			return false;
		}
	}

	// Assets are blank placeholders that only carry a name.
	public class Sprite : Object
	{
		/// <summary>
		/// Unity's Sprite has no public constructor and is made with Sprite.Create; this one is
		/// built straight from a name.
		/// </summary>
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	// Audio plays nothing.
	public class AudioSource : Behaviour
	{
		public void Play()
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = Player.Objects.Find(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// Unity casts a ray from the camera through the screen point into world space; this one
		/// returns a ray whose origin is the screen position itself, with no direction.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			return new Ray { origin = pos };
		}

		public Vector3 ScreenToViewportPoint(Vector3 pos)
		{
			return new Vector3(pos.x / Screen.width, pos.y / Screen.height, pos.z);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		WindowsPlayer,
		OSXPlayer,
		IPhonePlayer,
		Android
	}

	public enum SystemLanguage
	{
		English,
		Japanese
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum ScreenOrientation
	{
		Portrait,
		LandscapeLeft
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
