// Stand-in for the Unity engine, which is not on these machines: the UnityEngine members that the
// scripts in src/ call, plus what the example player needs to do the Unity player's part. It is a
// plain in-memory scene, with no rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Bounds { public Vector3 size; }

	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		/// <summary>The level asked for, which the player loads at the end of the frame.</summary>
		public static int? levelToLoad;
		public static void LoadLevel(int index) { levelToLoad = index; }
		// There is no browser here, so the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public class Object
	{
		/// <summary>What DontDestroyOnLoad marked; the player keeps these roots when it loads a level.</summary>
		public static readonly HashSet<Object> kept = new HashSet<Object>();
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => (object)o != null;
		public static void DontDestroyOnLoad(Object target) { kept.Add(target); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone();
			copy.transform.localPosition = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		/// <summary>The scene's root objects, in the order they were made.</summary>
		public static readonly List<GameObject> roots = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			roots.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the method of that name, public or not, on every script of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
		}

		/// <summary>This object and everything under it, active or not, parents first.</summary>
		public IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.Cast<Transform>().SelectMany(child => child.gameObject.Tree()));

		/// <summary>Every object of the scene that is active in the hierarchy.</summary>
		public static IEnumerable<GameObject> Active() => roots.ToArray().SelectMany(root => root.Tree()).Where(g => g.activeInHierarchy);

		public static GameObject Find(string name) => Active().FirstOrDefault(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(g => g.tag == tag).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Skip(1))
				copy.components.Add(component.CopyTo(copy));
			foreach (Transform child in transform)
				child.gameObject.Clone().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	/// <summary>Plain placement: the world position is the parents' positions plus the local one.</summary>
	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
		public int childCount => children.Count;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				if (parentTransform == null) GameObject.roots.Remove(gameObject); else parentTransform.children.Remove(this);
				parentTransform = value;
				if (value == null) GameObject.roots.Add(gameObject); else value.children.Add(this);
			}
		}

		public Transform FindChild(string name) => children.FirstOrDefault(child => child.name == name);
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	public class MonoBehaviour : Component
	{
		// Nothing in the scripts follows a wait, so the routine is run through at once.
		public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	/// <summary>Its bounds follow the object's scale, so a collider shrunk to zero can't be hit.</summary>
	public class Collider2D : Component
	{
		public bool enabled = true;
		public Bounds bounds => new Bounds { size = transform.localScale };
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class ParticleSystem : Component { }
}
