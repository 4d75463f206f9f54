// Stand-in for the Unity engine: the members of UnityEngine that the game's scripts call, and
// EngineHost, the engine's own part (advancing time, touches, clearing the scene). Nothing is drawn
// and no collision is detected: the host delivers triggers with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Alive => !destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || !a.Alive, bNull = b is null || !b.Alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		// Clones the object and its components, field by field, into the scene, then wakes its scripts.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(original.name) { tag = original.tag, active = original.active, inScene = true };
			foreach (Component c in original.components)
			{
				Component copy = c is Transform ? clone.transform : (Component)Activator.CreateInstance(c.GetType(), true);
				// Every field, private and non-serialized ones included, is copied as it stands,
				// whereas Unity clones only serialized fields and remaps references that point
				// inside the cloned object.
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					if (t != typeof(MonoBehaviour))
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(copy, f.GetValue(c));
				copy.gameObject = clone;
				if (copy != clone.transform) clone.components.Add(copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			EngineHost.Objects.Add(clone);
			foreach (MonoBehaviour m in clone.components.OfType<MonoBehaviour>().ToList()) EngineHost.Call(m, "Awake");
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// Destruction takes effect at once here: the object compares equal to null and leaves
			// the scene list immediately, whereas Unity destroys it after the current frame's
			// update loop.
			obj.destroyed = true;
			if (obj is GameObject go) EngineHost.Objects.Remove(go);
		}

		// There is no scene loading here, so every object already stays.
		public static void DontDestroyOnLoad(Object target) { }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in EngineHost.Objects)
				if (go.active && go.GetComponent<T>() is T found) return found;
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, inScene;
		internal readonly List<Component> components = new List<Component>();

		// A GameObject made with new stays outside the scene, as a prefab: Instantiate puts it in.
		public GameObject(string name = "")
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (inScene && c is MonoBehaviour m) EngineHost.Call(m, "Awake");
			return c;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) EngineHost.Call(m, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal override bool Alive => !destroyed && gameObject.Alive;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => EngineHost.Resume(new EngineHost.Routine { owner = this, steps = routine });

		public void StopAllCoroutines()
		{
			foreach (EngineHost.Routine r in EngineHost.routines) if (r.owner == this) r.done = true;
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 up => rotation * new Vector3(0, 1, 0);
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(new Vector3(x, y, z));
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public Vector2 position
		{
			get => transform.position;
			set => transform.position = new Vector3(value.x, value.y, transform.position.z);
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying never turns false again in this stub; in Unity it does once the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	// An orthographic camera: the screen's centre is the camera's position.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public int pixelWidth = 800, pixelHeight = 480;
		/// <summary>
		/// This gives the first active camera found, whereas Unity's Camera.main is the camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => Object.FindObjectOfType<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / pixelHeight;
			return transform.position + new Vector3((p.x - pixelWidth / 2f) * unit, (p.y - pixelHeight / 2f) * unit, p.z);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount => touches.Length;
	}

	public static class Time
	{
		public static float time => (float)EngineHost.now;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly decimal seconds;
		public WaitForSeconds(float seconds) { this.seconds = (decimal)seconds; }
	}

	// The engine's part, which no script calls: the frame loop, the touches and the scene.
	public static class EngineHost
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal decimal until;
			internal bool done;
		}

		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		// Kept as a decimal so that steps of 0.02 add up to 0.5 exactly.
		internal static decimal now;

		public static void Step(float dt = 0.02f)
		{
			now += (decimal)dt;
			foreach (MonoBehaviour m in Scripts()) if (!m.started) { m.started = true; Call(m, "Start"); }
			foreach (MonoBehaviour m in Scripts()) if (m.started) Call(m, "FixedUpdate");
			foreach (GameObject go in Objects.ToList())
				if (go.active && go.GetComponent<Rigidbody2D>() is Rigidbody2D rb) rb.position = rb.position + rb.velocity * dt;
			foreach (MonoBehaviour m in Scripts()) if (m.started) Call(m, "Update");
			foreach (Routine r in routines.ToList())
				if (!r.done && r.owner.Alive && r.owner.gameObject.active && now >= r.until) Resume(r);
			routines.RemoveAll(r => r.done || !r.owner.Alive);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Step();
		}

		public static void SetTouches(params Touch[] touches) => Input.touches = touches;

		// Destroys every object, so that nothing of this scene lives on into the next.
		public static void Clear()
		{
			foreach (GameObject go in Objects) go.destroyed = true;
			Objects.Clear();
			routines.Clear();
			now = 0;
			Input.touches = new Touch[0];
		}

		static IEnumerable<MonoBehaviour> Scripts() =>
			Objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>().ToList()).Where(m => m.enabled);

		internal static void Resume(Routine r)
		{
			if (!routines.Contains(r)) routines.Add(r);
			if (r.steps.MoveNext()) r.until = now + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			else r.done = true;
		}

		// Calls a script's message, private or public, if it has one; the script's own exception passes.
		internal static void Call(MonoBehaviour m, string method, params object[] args)
		{
			if (!m.Alive || !m.gameObject.active) return;
			m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
