// Stand-in for the Unity engine (not Unity's code): objects, components and behaviours, with only the
// members the game's scripts use. Engine.cs runs their Awake/Start/Update and the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Only prefabs are instantiated by the game: the copy comes alive in the current scene.
		public static Object Instantiate(Object original)
		{
			GameObject prefab = original as GameObject;
			if (prefab == null) throw new NotSupportedException("Instantiate: only a prefab GameObject can be copied here");
			GameObject copy = new GameObject(prefab.name);
			foreach (Component component in prefab.components)
			{
				copy.Attach(component.CopyFor(copy));
			}
			Engine.Wake(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool awake;
		bool active = true;

		public GameObject(string name) : this(name, true)
		{
		}

		// A prefab is built outside any scene and never comes alive itself.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			Attach(new Transform());
			if (inScene) Engine.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf => active;

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			if (awake) Engine.Wake(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found) return found;
			}
			return default;
		}

		public static GameObject Find(string name)
		{
			return Engine.Find(name);
		}

		// A RectTransform takes the place of the plain Transform, as in Unity.
		internal void Attach(Component component)
		{
			component.gameObject = this;
			if (component is Transform added)
			{
				if (transform != null) components.Remove(transform);
				transform = added;
				components.Insert(0, added);
				return;
			}
			components.Add(component);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour behaviour)
			{
				behaviour.started = false;
				behaviour.messages = null;
			}
			return copy;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal Messages messages;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation = Quaternion.identity;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
