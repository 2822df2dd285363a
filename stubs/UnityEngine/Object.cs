// Stand-in for the UnityEngine engine (a host these machines lack): objects, components and
// behaviours, kept in the frame loop of Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.m_destroyed;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Copies only the name and position, unlike Unity, which clones every component.
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			return clone;
		}

		/// <summary>
		/// Removes the object at once, unlike Unity, which destroys it at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Component c in go.m_components.ToArray())
					Destroy(c);
				Engine.s_objects.Remove(go);
			}
			else {
				Component c = (Component)obj;
				c.gameObject.m_components.Remove(c);
				Engine.s_behaviours.Remove(c as MonoBehaviour);
			}
			obj.m_destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null)
				go = ((Component)target).gameObject;
			go.m_keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_keep;

		public string tag = "Untagged";
		public readonly Transform transform;
		public readonly Renderer renderer;

		public GameObject(string name)
		{
			this.name = name;
			Engine.s_objects.Add(this);
			transform = AddComponent<Transform>();
			// Every object gets a Renderer here; in Unity a new GameObject has only a Transform.
			renderer = AddComponent<Renderer>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			m_components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
				Engine.Added(b);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in m_components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b)
					Engine.Send(b, methodName);
			}
		}

		/// <summary>A live object of exactly that name, else null.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.s_objects)
				if (go.name == name)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public GUIText guiText
		{
			get { return GetComponent<GUIText>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			Engine.StartCoroutine(this, (IEnumerator)Engine.Send(this, methodName));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.s_invokes.Add(new Engine.Invoke { owner = this, method = methodName, due = Engine.s_time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.s_invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}
	}
}
