// Stand-in for the Unity engine, which cannot be had here: only the members that the game's
// scripts call, plus Engine, through which a host sets up the named scenes and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		/// <summary>
		/// Unity delays destruction until after the current Update loop; here the object and its
		/// components count as destroyed as soon as this returns.
		/// </summary>
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject g)
				foreach (var c in g.components) c.destroyed = true;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		public static bool operator != (Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add (this);
			foreach (var type in components) AddComponent (type);
		}

		// Like Unity, finds active objects only.
		public static GameObject Find (string name) => all.Find (g => g.name == name && g.activeSelf && !g.destroyed);

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		/// <summary>
		/// Unity runs a new component's Awake and OnEnable inside AddComponent; this stub never
		/// calls either, and it calls Start only on the first Tick.
		/// </summary>
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!GetComponents<Component> ().Any (required.type.IsInstanceOfType)) AddComponent (required.type);
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => GetComponents<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () => components.Where (c => !c.destroyed).OfType<T> ().ToArray ();

		// Reaches the methods of the object's scripts, private ones too, as Unity does.
		public void SendMessage (string methodName, object value = null)
		{
			// Unity's default SendMessage logs an error when no script has the method; here an
			// unmatched name is ignored.
			foreach (var script in GetComponents<MonoBehaviour> ()) script.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool started;
		readonly List<IEnumerator> routines = new List<IEnumerator> ();

		public static void print (object message) => Console.WriteLine (message);

		public void StartCoroutine (IEnumerator routine)
		{
			if (Resume (routine)) routines.Add (routine);
		}

		public void Invoke (string methodName, float time) => StartCoroutine (Later (methodName, time));

		IEnumerator Later (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Call (methodName);
		}

		static bool Resume (IEnumerator routine) => routine.Current is WaitForSeconds wait && Time.time < wait.until || routine.MoveNext ();

		// One frame: Start before the first Update, then Update, then the coroutines that are due.
		internal void Tick ()
		{
			if (!started)
			{
				started = true;
				Call ("Start");
			}
			Call ("Update");
			foreach (var routine in routines.ToArray ())
				if (!Resume (routine)) routines.Remove (routine);
		}

		internal void Call (string methodName, object value = null)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class WaitForSeconds
	{
		internal float until;

		public WaitForSeconds (float seconds)
		{
			until = Time.time + seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = Vector3.one;
		public Vector3 localPosition { get => position; set => position = value; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override string ToString () => FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2})");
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

		public override string ToString () => FormattableString.Invariant ($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
	}

	public class Camera : Behaviour
	{
		public static Camera main = new Camera ();

		// An orthographic camera of size 5 at the origin, on a 1024 by 768 screen.
		public Vector3 ScreenToWorldPoint (Vector3 p) => new Vector3 ((p.x - 512) / 76.8f, (p.y - 384) / 76.8f, p.z);
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Mathf
	{
		public static float Sin (float f) => (float)Math.Sin (f);
		public static int Max (int a, int b) => Math.Max (a, b);
	}

	public static class Time
	{
		// A fixed step of 1/64 s, exact in binary, so that runs repeat exactly.
		public static float deltaTime => 1f / 64;
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel (string name) => SceneManagement.SceneManager.LoadScene (name);
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class AudioSource : Component
	{
		// Nothing plays sound here, so there is nothing to stop.
		public void Stop () { }
	}

	public class Animator : Behaviour { }

	public class BoxCollider : Behaviour { }

	public class MeshRenderer : Behaviour { }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	// The host's side: how each named scene is set up, and one frame of the fixed time step.
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static int frames;

		public static void Step ()
		{
			Time.time = ++frames * Time.deltaTime;
			for (int i = 0; i < GameObject.all.Count; i++)
			{
				var g = GameObject.all[i];
				for (int j = 0; j < g.components.Count && g.activeSelf; j++)
					if (g.components[j] is MonoBehaviour script && script.enabled && !script.destroyed) script.Tick ();
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Leaving a scene destroys its objects; the named one is then set up as the host registered it.
		public static void LoadScene (string sceneName)
		{
			// In Unity, LoadScene completes in the next frame; here the old objects are gone and
			// the new scene is built before the call returns. No OnDestroy runs.
			foreach (var g in GameObject.all) Object.Destroy (g);
			GameObject.all.Clear ();
			Application.loadedLevelName = sceneName;
			Engine.scenes[sceneName] ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		float current;

		public float value { get => current; set => current = Math.Clamp (value, 0, 1); }
	}
}
