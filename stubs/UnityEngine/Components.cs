// Stand-in for the UnityEngine engine (a host these machines lack): the components and assets that
// the scripts use, each doing its plain part (sounds are reported as lines on standard output).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum Space { World }

	public class Transform : Component
	{
		private Vector3 m_position;
		private Transform m_parent;
		private readonly List<Transform> m_children = new List<Transform>();

		/// <summary>Moving a transform carries its children along, keeping their places relative to it.</summary>
		public Vector3 position
		{
			get { return m_position; }
			set
			{
				foreach (Transform child in m_children)
					child.position = new Vector3(value.x + (child.m_position.x - m_position.x), value.y + (child.m_position.y - m_position.y), value.z + (child.m_position.z - m_position.z));
				m_position = value;
			}
		}

		/// <summary>The child keeps its place in the world when it is put under a parent.</summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				m_parent = value;
				value.m_children.Add(this);
			}
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material m_material;

		public Material material
		{
			get { return m_material ?? (m_material = new Material(null)); }
			set { m_material = value; }
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material(Shader shader)
		{
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class TextAsset : Object
	{
		public byte[] bytes;

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float panLevel = 1;
		public float spread;
		public bool playOnAwake = true;
		public bool mute;

		public void Play()
		{
			if (!mute && clip)
				Console.WriteLine("sound: " + clip.name);
		}
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

		/// <summary>The clip last played, or null.</summary>
		public string playingClip { get; private set; }

		public AnimationState this[string name]
		{
			get { return m_states.TryGetValue(name, out AnimationState state) ? state : null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			m_states[newName] = new AnimationState();
		}

		public bool Play(string animation)
		{
			if (!m_states.ContainsKey(animation))
				return false;
			playingClip = animation;
			return true;
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public readonly Material material = new Material(null);
	}

	public class Collider : Component
	{
		/// <summary>The size of a box centred on the object's position.</summary>
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position;
			Vector3 b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The live camera on an object tagged "MainCamera", else null.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.s_objects) {
					Camera camera = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && camera != null)
						return camera;
				}
				return null;
			}
		}

		/// <summary>For an orthographic camera looking along world Z: z is the distance in front of it.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 origin = transform.position;
			return new Vector3(origin.x + (position.x / Screen.width * 2 - 1) * halfWidth,
				origin.y + (position.y / Screen.height * 2 - 1) * orthographicSize,
				origin.z + position.z);
		}
	}
}
