// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the project calls. There is no scene graph and no
// scene to unload; SendMessage is how a host delivers Start, Update, OnGUI and UI calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			obj.destroyed = true;
			if (obj is GameObject go)
				foreach (Component c in go.components)
					c.destroyed = true;
		}

		public static void DestroyObject(Object obj) => Destroy(obj);

		// Nothing is unloaded on a level load, so every object is kept.
		public static void DontDestroyOnLoad(Object target) { }

		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; } = new Transform();
		public bool activeInHierarchy => active && !destroyed;

		public GameObject(string name)
		{
			this.name = name;
			live.Add(this);
		}

		public void SetActive(bool value)
		{
			active = value;
			foreach (Component component in components.ToArray())
				Awake(component);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { name = name };
			component.gameObject = this;
			components.Add(component);
			Awake(component);
			return component;
		}

		// As in the engine, a component on an inactive object wakes when the object is activated.
		void Awake(Component component)
		{
			if (activeInHierarchy && !component.awake)
			{
				component.awake = true;
				Invoke(component, "Awake", null);
			}
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault(c => !c.destroyed);

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				Invoke(component, methodName, value);
		}

		static void Invoke(Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType()
				.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == methodName)
				.FirstOrDefault(m => m.GetParameters() is var p && (p.Length == 0 ? value == null
					: p.Length == 1 && value != null && p[0].ParameterType.IsInstanceOfType(value)));
			method?.Invoke(component, value == null ? null : new[] { value });
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			live.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awake;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public GUIText guiText => gameObject.GetComponent<GUIText>();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs the routine through at once; what it yields is not waited for.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
		}
	}

	public class Transform
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		// Degrees about x, y and z, each in [0, 360), applied z first, then x, then y.
		public Vector3 eulerAngles
		{
			get => rotation.ToEuler();
			set => rotation = Quaternion.Euler(value);
		}
	}
}
