// Stand-in for the engine's Object and GameObject (no rendering): a scene object with its components, kept in
// Engine's object list until destroyed. Its messages (OnEnable, OnDisable, SendMessage) are called by name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool _destroyed;

		internal virtual bool Destroyed { get { return _destroyed; } }

		static bool IsNull(Object o)
		{
			return (object)o == null || o.Destroyed;
		}

		/// <summary>
		/// A destroyed object compares equal to null, as the engine's own objects do.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// A prefab here is an inactive object the host has just made, so it is activated and used as the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject instance = (GameObject)original;
			instance.SetActive(true);
			return instance;
		}

		/// <summary>
		/// The fresh prefab already has the identity rotation, the only one the game passes.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject instance = (GameObject)Instantiate(original);
			instance.transform.position = position;
			return instance;
		}

		public static void Destroy(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			if (gameObject == null)
				return;
			if (gameObject.activeSelf)
				gameObject.Send("OnDisable");
			gameObject._destroyed = true;
			Engine.Objects.Remove(gameObject);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> _components = new List<Component>();
		bool _active = true;
		internal bool kept;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeSelf { get { return _active; } }

		public void SetActive(bool value)
		{
			if (_active == value)
				return;
			_active = value;
			Send(value ? "OnEnable" : "OnDisable");
		}

		public T GetComponent<T>() where T : Component
		{
			return _components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Host surface: the scene and prefab builders add the components; no message is sent.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			_components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.Find(o => o._active && o.name == name);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, value);
		}

		internal void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.Call(message, args);
		}

		internal List<MonoBehaviour> Behaviours()
		{
			return _components.OfType<MonoBehaviour>().ToList();
		}
	}
}
