// Stand-in for the Unity engine, which can't be had here: the members that src/ and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// Copies the object tree as a prefab is copied: references into it point at the copies.
		public static Object Instantiate(Object original)
		{
			var copies = new Dictionary<Object, Object>();
			Copy(((Component)original).gameObject, null, copies);
			foreach (var pair in copies.Where(p => p.Key is MonoBehaviour))
			{
				foreach (var f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object v = f.GetValue(pair.Key);
					f.SetValue(pair.Value, v is Object o && copies.TryGetValue(o, out Object copy) ? copy : v);
				}
			}
			return copies[original];
		}

		static void Copy(GameObject go, Transform parent, Dictionary<Object, Object> copies)
		{
			var n = new GameObject();
			copies[go] = n;
			copies[go.transform] = n.transform;
			((RectTransform)n.transform).sizeDelta = ((RectTransform)go.transform).sizeDelta;
			n.transform.SetParent(parent, false);
			foreach (var c in go.GetComponents<Component>().Skip(1)) { copies[c] = n.Add((Component)Activator.CreateInstance(c.GetType())); }
			foreach (var child in go.transform.m_children) { Copy(child.gameObject, n.transform, copies); }
		}
	}

	public class GameObject : Object
	{
		// The loaded scene's objects.
		public static List<GameObject> All = new();
		List<Component> m_components = new();

		public GameObject()
		{
			transform = AddComponent<RectTransform>();
			All.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component c)
		{
			c.gameObject = this;
			m_components.Add(c);
			return c;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() => m_components.OfType<T>().ToArray();

		/// <summary>
		/// Deactivating sends no OnDisable in this stub, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			bool enable = value && !activeSelf;
			activeSelf = value;
			if (enable) { SendMessage("OnEnable"); }
		}

		public void SendMessage(string methodName)
		{
			foreach (var c in GetComponents<Component>())
			{
				var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke(c, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal List<Transform> m_children = new();

		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }

		/// <summary>
		/// worldPositionStays is ignored and the old parent keeps this child in its list, unlike
		/// Unity, which detaches the child and, when the flag is true, keeps its world position.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			parent = newParent;
			parent?.m_children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}

	public class MonoBehaviour : Component
	{
		// The host steps each one a frame.
		public static List<IEnumerator> Running = new();

		/// <summary>
		/// The yielded value is ignored; the host steps each running routine once per frame, unlike
		/// Unity, which honours waits such as WaitForSeconds.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) { Running.Add(routine); }
		}
	}

	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z);

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static KeyCode heldKey, downKey;
		public static bool GetKey(KeyCode key) => key == heldKey;
		public static bool GetKeyDown(KeyCode key) => key == downKey;
	}

	public static class AudioListener { public static float volume = 1.0f; }

	public static class Application
	{
		static List<string> s_levels = new();
		static string s_pending;
		public static bool quitting;

		public static string loadedLevelName { get; private set; }
		/// <summary>
		/// Gives the order in which levels were first loaded, unlike Unity, which gives the build
		/// index.
		/// </summary>
		public static int loadedLevel => s_levels.IndexOf(loadedLevelName);

		// The host loads after the frame; the last load of a frame stands.
		public static void LoadLevel(string name) => s_pending = name;

		public static void LoadLevel(int index) => LoadLevel(s_levels[index]);

		public static string TakeLoad()
		{
			string name = s_pending;
			s_pending = null;
			if (name != null && !s_levels.Contains(name)) { s_levels.Add(name); }
			loadedLevelName = name ?? loadedLevelName;
			return name;
		}

		public static void Quit() => quitting = true;
		public static void OpenURL(string url) => Console.WriteLine("Open " + url);
	}

	public static class PlayerPrefs
	{
		const string c_file = "PlayerPrefs.txt";
		static Dictionary<string, int> s_values;

		static Dictionary<string, int> Values => s_values ?? (s_values = File.Exists(c_file) ? File.ReadAllLines(c_file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new());
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) => Values[key] = value;
		public static void DeleteAll() => s_values = new();

		public static void Save() => File.WriteAllLines(c_file, Values.Select(p => p.Key + "=" + p.Value));
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text; }

	public class Button : MonoBehaviour { public bool interactable = true; }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>
		/// Always true in this stub, unlike Unity, which reports whether an ad is loaded.
		/// </summary>
		public static bool IsReady() => true;
		public static void Show() => Console.WriteLine("An ad was shown.");
	}
}
