// Stand-in for the Unity engine, which cannot run here: only the members that src/, example/ and
// tests call, with the engine rules that src/ relies on. Engine.RunFrame() plays one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Like the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			var aNull = ReferenceEquals(a, null) || a.destroyed;
			var bNull = ReferenceEquals(b, null) || b.destroyed;
			return (aNull || bNull) ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Copies the original's GameObject with its children as a new root: public fields are
		/// copied, references into the copied hierarchy point at their copies.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var source = (original as GameObject) ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = source.Copy(null, map);
			foreach (var pair in map)
			{
				if (pair.Key is GameObject)
					continue;
				// Only public fields are copied; Unity also copies private serialized fields.
				foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					var value = field.GetValue(pair.Key);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
						value = mapped;
					field.SetValue(pair.Value, value);
				}
				if (pair.Key is Behaviour)
					((Behaviour)pair.Value).isEnabled = ((Behaviour)pair.Key).isEnabled;
			}
			copy.Sync();
			return (T)map[original];
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed here: a component fails the cast, where Unity
			// removes that component.
			Engine.doomed.Add((GameObject)obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			var gameObject = (GameObject)obj;
			gameObject.SetActive(false);
			gameObject.transform.SetParent(null);
			gameObject.MarkDestroyed();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			// Every new GameObject gets a RectTransform; in Unity it gets a plain Transform.
			transform = Attach(new RectTransform());
		}

		T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = Attach(new T());
			Sync();
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (var component in components)
				if (component is T)
					return (T)(object)component;
			return default(T);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			Sync();
		}

		/// <summary>
		/// Brings every behaviour below this object in line with its active state: Awake, then
		/// OnEnable or OnDisable.
		/// </summary>
		internal void Sync()
		{
			foreach (var component in components.ToArray())
				if (component is Behaviour)
					((Behaviour)component).Sync();
			foreach (var child in transform.children.ToArray())
				child.gameObject.Sync();
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			// Every copy keeps the original's name, where Unity appends "(Clone)" to the new
			// root's name.
			var copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (var component in components)
				if (component != transform)
					map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
			copy.transform.parent = parent;
			if (parent != null)
				parent.children.Add(copy.transform);
			foreach (var child in transform.children)
				child.gameObject.Copy(copy.transform, map);
			return copy;
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (var component in components)
				component.destroyed = true;
			foreach (var child in transform.children)
				child.gameObject.MarkDestroyed();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform node, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !node.gameObject.activeInHierarchy)
				return;
			foreach (var component in node.gameObject.components)
				if (component is T)
					found.Add((T)(object)component);
			foreach (var child in node.children)
				Collect(child, includeInactive, found);
		}
	}

	public class Transform : Component
	{
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform>();

		public Vector3 localScale = Vector3.one;

		public int childCount
		{
			get { return children.Count; }
		}

		/// <summary>
		/// The sum of the anchored positions up the parents.
		/// </summary>
		public Vector3 position
		{
			// Unlike Unity, scale, rotation, anchors and pivots play no part.
			get { return (Vector3)((RectTransform)this).anchoredPosition + ((parent == null)? Vector3.zero : parent.position); }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// The anchored position stays as it was; Unity by default moves the object so that its
		/// world position stays.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parent != null)
				parent.children.Remove(this);
			parent = newParent;
			if (parent != null)
				parent.children.Add(this);
			gameObject.Sync();
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			// Only the position is subtracted; Unity also undoes scale and rotation.
			return point - position;
		}
	}

	public class RectTransform : Transform
	{
		public enum Axis
		{
			Horizontal,
			Vertical
		}

		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;

		public Rect rect
		{
			// Only the size is kept; Unity's rect also has a position from the pivot and depends
			// on the anchors.
			get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; }
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (axis == Axis.Horizontal)
				sizeDelta.x = size;
			else
				sizeDelta.y = size;
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		internal bool awoken;
		internal bool running;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; Sync(); }
		}

		internal void Sync()
		{
			if (gameObject.activeInHierarchy && !awoken)
			{
				awoken = true;
				Send("Awake");
			}
			var run = isEnabled && gameObject.activeInHierarchy;
			if (run == running)
				return;
			running = run;
			if (run)
				Engine.live.Add(this);
			else
				Engine.live.Remove(this);
			Send(run ? "OnEnable" : "OnDisable");
			if (!gameObject.activeInHierarchy)
				Engine.StopRoutines(this);
		}

		internal void Send(string message)
		{
			var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				method.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield at once.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// Starts even on an inactive object, where Unity refuses with an error.
			Engine.StartRoutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.StopRoutines(this);
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1.0f;
	}

	public class Canvas : Behaviour
	{
		// There is no layout engine here.
		public static void ForceUpdateCanvases()
		{
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true from then on, and nothing is played.
			isPlaying = true;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only; Unity saves them between runs.
		/// </summary>
		static Dictionary<string, string> strings = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white = new Color(1, 1, 1);

		public Color(float r, float g, float b, float a = 1.0f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public static Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 one = new Vector3(1, 1, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Rect
	{
		public float width, height;
	}

	public static class Mathf
	{
		public static float Abs(float value)
		{
			return Math.Abs(value);
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitUntil
	{
		public Func<bool> predicate;

		public WaitUntil(Func<bool> predicate)
		{
			this.predicate = predicate;
		}
	}

	/// <summary>
	/// The engine's frame loop, run by the example and the tests: Update on every active, enabled
	/// behaviour, then the coroutines, the end of the frame and the pending Destroy calls.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// A fixed step: every frame advances time by 0.05, while Unity's deltaTime varies.
		/// </summary>
		public const float deltaTime = 0.05f;

		public static float time { get; private set; }

		internal static List<Behaviour> live = new List<Behaviour>();
		internal static List<GameObject> doomed = new List<GameObject>();

		static int frame;
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public Behaviour owner;
			public IEnumerator body;
			public object wait;
			public int frame;
			public float until;
		}

		internal static void StartRoutine(Behaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		internal static void StopRoutines(Behaviour owner)
		{
			routines.RemoveAll((routine) => routine.owner == owner);
		}

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			routine.wait = routine.body.Current;
			routine.frame = frame;
			if (routine.wait is WaitForSeconds)
				routine.until = time + ((WaitForSeconds)routine.wait).seconds;
		}

		static bool Ready(Routine routine)
		{
			if (routine.wait is WaitForSeconds)
				return time >= routine.until;
			if (routine.wait is WaitUntil)
				return ((WaitUntil)routine.wait).predicate();
			// A yield of any other object besides WaitForEndOfFrame, such as 0, never resumes
			// here, where Unity waits one frame.
			return routine.wait == null && routine.frame < frame;
		}

		public static void RunFrame()
		{
			++frame;
			time = frame * deltaTime;
			foreach (var behaviour in live.ToArray())
				if (behaviour.running)
					behaviour.Send("Update");
			foreach (var routine in routines.ToArray())
				if (routines.Contains(routine) && Ready(routine))
					Step(routine);
			foreach (var routine in routines.ToArray())
				if (routines.Contains(routine) && routine.wait is WaitForEndOfFrame)
					Step(routine);
			foreach (var gameObject in doomed.ToArray())
				Object.DestroyImmediate(gameObject);
			doomed.Clear();
		}
	}
}
