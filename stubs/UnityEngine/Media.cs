// Stand-in for the Unity engine (not Unity): cameras, art, sound, effects and animation. Nothing is
// drawn or played: each keeps its state and prints a line where a player would see or hear something.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		// The camera tagged MainCamera.
		public static Camera main {
			get { return EngineHost.Components ().OfType<Camera> ().FirstOrDefault (c => c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera"); }
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		// An orthographic camera looking along +z.
		public Vector3 WorldToViewportPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			// Camera rotation and the orthographic flag are ignored, so every camera maps points
			// as an unrotated orthographic one; Unity uses the camera's rotation, and a
			// perspective projection when orthographic is false.
			return new Vector3 ((p.x - c.x) / (2 * HalfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) { return ViewportToScreenPoint (WorldToViewportPoint (p)); }

		public Vector3 ViewportToScreenPoint (Vector3 v) { return new Vector3 (v.x * Screen.width, v.y * Screen.height, v.z); }

		public Vector3 ScreenToViewportPoint (Vector3 s) { return new Vector3 (s.x / Screen.width, s.y / Screen.height, s.z); }

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (v.x - 0.5f) * 2 * HalfWidth, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 s) { return ViewportToWorldPoint (ScreenToViewportPoint (s)); }

		public Ray ScreenPointToRay (Vector3 s)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (s.x, s.y, nearClipPlane)), Vector3.forward);
		}
	}

	public class Sprite : Object { }

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		Texture texture;
		public Vector2 mainTextureOffset;

		public Texture mainTexture {
			get { return texture; }
			set {
				texture = value;
				EngineHost.Print ("picture: " + name + " shows " + (value == null ? "nothing" : value.name));
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		public void Play ()
		{
			if (!mute && clip != null) EngineHost.Print ("sound: " + clip.name);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			// volumeScale is ignored and only a line is printed; Unity plays the clip once, scaled
			// by that volume.
			if (!mute && clip != null) EngineHost.Print ("sound: " + clip.name);
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			EngineHost.Print ("effect: " + name + " at " + transform.position);
		}

		public void Stop () { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public void Play (string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			// layer and normalizedTime are ignored; Unity uses them to pick the layer and the
			// start point of the state.
			EngineHost.Print ("animation: " + name + " plays " + stateName);
		}
	}

	// The device that AndroidJava calls reach: it answers the display density, from a setting.
	// Off Android there is no Java VM, so making one fails.
	public class AndroidJavaObject : IDisposable
	{
		readonly string kind;

		public AndroidJavaObject (string kind)
		{
			if (EngineHost.Platform != RuntimePlatform.Android) throw new InvalidOperationException ("no Java VM on " + EngineHost.Platform);
			this.kind = kind;
		}

		public void Dispose () { }

		static readonly string[][] Links = {
			new[] { "com.unity3d.player.UnityPlayer", "currentActivity", "activity" },
			new[] { "activity", "getApplicationContext", "context" },
			new[] { "context", "getResources", "resources" },
			new[] { "resources", "getDisplayMetrics", "displayMetrics" },
		};

		T Answer<T> (string member)
		{
			if (kind == "displayMetrics" && member == "density") return (T)(object)EngineHost.Density;
			string[] link = Links.FirstOrDefault (l => l [0] == kind && l [1] == member);
			if (link == null) throw new InvalidOperationException ("no " + member + " on " + kind);
			return (T)(object)new AndroidJavaObject (link [2]);
		}

		public T GetStatic<T> (string fieldName) { return Answer<T> (fieldName); }
		public T Call<T> (string methodName, params object[] args) { return Answer<T> (methodName); }
		public T Get<T> (string fieldName) { return Answer<T> (fieldName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
