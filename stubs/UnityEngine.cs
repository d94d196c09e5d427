// Stand-in for the Unity engine (not Unity's code): objects, components and the values the game's
// scripts use, with only the members that src/ and the example call. No physics, no renderer; the
// frame loop and the host hooks are in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Clones a GameObject with its children and components, as a root at position. A field that
		/// points into the original's hierarchy points to the clone's counterpart.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = Object.CloneTree((GameObject)original, null, map);
			// The rotation argument is unused here, unlike Unity, which gives the clone that
			// rotation; the clone keeps the original's eulerAngles.
			clone.transform.position = position;
			foreach (Object copy in map.Values.Where(o => o is Component && !(o is Transform)))
			{
				for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(copy) is Object value && map.ContainsKey(value))
						{
							field.SetValue(copy, map[value]);
						}
					}
				}
			}
			return clone;
		}
		private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(original.name);
			clone.tag = original.tag;
			clone.SetActive(original.activeSelf);
			clone.transform.parent = parent;
			clone.transform.position = original.transform.position;
			clone.transform.eulerAngles = original.transform.eulerAngles;
			map[original] = clone;
			map[original.transform] = clone.transform;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)component.MemberwiseClone();
				copy.awoken = copy.started = false;
				clone.Add(copy);
				map[component] = copy;
			}
			foreach (Transform child in original.transform.children)
			{
				Object.CloneTree(child.gameObject, clone.transform, map);
			}
			return clone;
		}
		public static void Destroy(Object obj)
		{
			Object.Destroy(obj, 0f);
		}
		/// <summary>
		/// Removes the GameObject at the end of the frame in which t more seconds of game time have
		/// passed.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			// Only GameObjects can be passed here: a component fails the cast, unlike Unity, which
			// removes just that component.
			Engine.destroys.Add(((GameObject)obj, Time.time + t));
		}
		public static T FindObjectOfType<T>() where T: Component
		{
			return Engine.components.OfType<T>().FirstOrDefault(c => c.gameObject.activeInHierarchy);
		}
	}

	public sealed class GameObject: Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			this.transform = this.AddComponent<Transform>();
		}
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy
		{
			get
			{
				return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);
			}
		}
		public void SetActive(bool value)
		{
			this.activeSelf = value;
		}
		public T AddComponent<T>() where T: Component, new()
		{
			return (T)this.Add(new T());
		}
		internal Component Add(Component component)
		{
			component.gameObject = this;
			this.components.Add(component);
			Engine.components.Add(component);
			return component;
		}
		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return GameObject.FindGameObjectsWithTag(tag).FirstOrDefault();
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component: Object
	{
		public GameObject gameObject;
		internal bool awoken;
		internal bool started;
		public Transform transform
		{
			get
			{
				return this.gameObject.transform;
			}
		}
		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}
		public Component GetComponent(string type)
		{
			return this.gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
		}
		/// <summary>
		/// The components of this object and of its children that are active in the hierarchy.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = this.gameObject.components.OfType<T>().ToList();
			foreach (Transform child in this.transform.children.Where(t => t.gameObject.activeInHierarchy))
			{
				found.AddRange(child.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}
	}

	public class Behaviour: Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour: Behaviour
	{
	}

	public class Transform: Component
	{
		private Vector3 localPosition;
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 eulerAngles;
		/// <summary>
		/// World position; a child keeps its offset from its parent. Rotation is ignored.
		/// </summary>
		public Vector3 position
		{
			get
			{
				return this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.localPosition;
			}
			set
			{
				this.localPosition = this.parentTransform == null ? value : value - this.parentTransform.position;
			}
		}
		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get
			{
				return this.parentTransform;
			}
			set
			{
				Vector3 world = this.position;
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
				this.position = world;
			}
		}
		public Transform GetChild(int index)
		{
			return this.children[index];
		}
		/// <summary>
		/// Moves by v in the object's own space: v is turned by the yaw, eulerAngles.y.
		/// </summary>
		public void Translate(Vector3 v)
		{
			float yaw = this.eulerAngles.y * MathF.PI / 180f;
			this.position += new Vector3(v.x * MathF.Cos(yaw) + v.z * MathF.Sin(yaw), v.y, v.z * MathF.Cos(yaw) - v.x * MathF.Sin(yaw));
		}
	}

	public class Collider: Component
	{
		public bool enabled = true;
	}

	public class SphereCollider: Collider
	{
		public float radius = 0.5f;
	}

	public class BoxCollider: Collider
	{
	}

	public class Rigidbody: Component
	{
		public bool isKinematic;
		public bool detectCollisions = true;
	}

	public class Renderer: Component
	{
		public Material material;
	}

	public class Animator: Behaviour
	{
	}

	public class Light: Behaviour
	{
	}

	public class Camera: Behaviour
	{
		/// <summary>
		/// The enabled camera on an active object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				return Engine.components.OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera");
			}
		}
		/// <summary>
		/// One screen unit is one world unit, so the point is returned as given.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class NavMeshAgent: Behaviour
	{
		public Vector3 destination;
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool SetDestination(Vector3 target)
		{
			this.destination = target;
			return true;
		}
	}

	public class ParticleSystem: Component
	{
		public float time;
		/// <summary>
		/// Advances the system by t seconds; restart starts it again from t.
		/// </summary>
		public void Simulate(float t, bool withChildren, bool restart)
		{
			this.time = restart ? t : this.time + t;
		}
	}

	public class AudioSource: Behaviour
	{
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		public void Play()
		{
			this.isPlaying = true;
		}
		public void UnPause()
		{
			this.isPlaying = true;
		}
		public void Stop()
		{
			this.isPlaying = false;
		}
		public void Pause()
		{
			this.isPlaying = false;
		}
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("PlayOneShot " + clip.name);
		}
		public void PlayOneShot(AudioClip clip, float volume)
		{
			// The volume is ignored here, unlike Unity, which scales the clip's loudness by it.
			this.PlayOneShot(clip);
		}
	}

	public class AudioClip: Object
	{
	}

	public class Sprite: Object
	{
	}

	public class Material: Object
	{
	}

	public class TextAsset: Object
	{
		public string text;
	}

	public struct LayerMask
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField: Attribute
	{
	}

	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y): this(x, y, 0f)
		{
		}
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 forward
		{
			get
			{
				return new Vector3(0f, 0f, 1f);
			}
		}
		public float magnitude
		{
			get
			{
				return MathF.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
			}
		}
		public void Set(float x, float y, float z)
		{
			this = new Vector3(x, y, z);
		}
		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			get
			{
				return default(Quaternion);
			}
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;
		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		public float xMax
		{
			get
			{
				return this.x + this.width;
			}
		}
		public float yMax
		{
			get
			{
				return this.y + this.height;
			}
		}
	}

	public struct Color
	{
		/// <summary>
		/// Both colors give default(Color) in this stub, unlike Unity, where red is (1, 0, 0, 1)
		/// and green is (0, 1, 0, 1).
		/// </summary>
		public static Color red
		{
			get
			{
				return default(Color);
			}
		}
		public static Color green
		{
			get
			{
				return default(Color);
			}
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Degrees in one radian.
		/// </summary>
		public const float Rad2Deg = (float)(180.0 / Math.PI);
		public static float Clamp(float value, float min, float max)
		{
			// Math.Clamp throws when min is greater than max, unlike Unity's Mathf.Clamp, which
			// returns a value without throwing.
			return Math.Clamp(value, min, max);
		}
		public static float Atan2(float y, float x)
		{
			return MathF.Atan2(y, x);
		}
	}
}

namespace UnityEngine.UI
{
	public class Scrollbar: MonoBehaviour
	{
		public float size;
	}

	public class Text: MonoBehaviour
	{
		public string text;
	}

	public class Image: MonoBehaviour
	{
		public Sprite sprite;
	}
}
