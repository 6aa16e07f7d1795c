// Stand-in for the Unity engine: objects, components and the transform hierarchy, no renderer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override string ToString() { return name; }

		/// <summary>
		/// Unlike Unity, which defers destruction to the end of the frame and sends OnDestroy, this
		/// stub destroys at once and sends no message.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if ((object)go == null) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Destroy(child.gameObject);
			}
			go.destroyed = true;
			foreach (Component c in go.components) {
				c.destroyed = true;
			}
			go.transform.parent = null;
			Engine.objects.Remove(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// A component passed here leaves source null and throws, whereas Unity clones its
			// GameObject and returns the copied component.
			GameObject source = original as GameObject;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		// Copies a GameObject with its components and their field values into the loaded scene.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) {
					continue;
				}
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = false;
				clone.started = false;
				copy.components.Add(clone);
			}
			Engine.AwakeNew();
			return copy as T;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		// A new GameObject joins the loaded scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable to the behaviours.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Itself and its active children, all levels down.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return components.OfType<T>()
				.Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>()))
				.ToArray();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public override string ToString() { return gameObject.name; }

		// The engine's per-component reaction to waking; MonoBehaviour sends its Awake message.
		internal virtual void Wake() {}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				bool wasEnabled = isEnabled;
				isEnabled = value;
				if (value && !wasEnabled) {
					OnEnabled();
				}
			}
		}

		internal virtual void OnEnabled() {}
	}

	public class MonoBehaviour : Behaviour
	{
		internal override void Wake() { Engine.Send(this, "Awake"); }

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, repeat = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
		}

		public void StartCoroutine(string methodName)
		{
			Engine.coroutines.Add(Tuple.Create(this, (System.Collections.IEnumerator)Engine.Send(this, methodName)));
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		public Vector3 position {
			// World position is the parent's position plus the local one, ignoring the parent's
			// rotation and scale, which Unity applies.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
		}

		/// <summary>
		/// Unlike Unity, which moves along the object's own rotated axes by default, this stub adds
		/// the offset unrotated.
		/// </summary>
		public void Translate(float x, float y, float z)
		{
			localPosition = localPosition + new Vector3(x, y, z);
		}
	}
}
