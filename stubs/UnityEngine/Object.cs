// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 13 }

	public class Object
	{
		static int lastId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] readonly int id = --lastId;
		[NonSerialized] string objectName;
		public HideFlags hideFlags;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return id; }

		// false once destroyed, as in Unity
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool x = a, y = b; return x && y ? ReferenceEquals(a, b) : x == y; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Host.DestroyLater(obj, t); }
		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }
		/// <summary>
		/// This marks whatever root the object sits under; Unity applies DontDestroyOnLoad only to
		/// root objects, or to components on them, and warns otherwise.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((obj as Component)?.gameObject ?? (GameObject)obj).transform.root.gameObject.kept = true; }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Instantiate(original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool self = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = new Transform { go = this };
			components.Add(transform);
			Host.objects.Add(this);
			foreach (Type type in types) AddComponent(type);
		}

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		/// <summary>
		/// This only records the flag and calls no OnEnable or OnDisable, whereas Unity's SetActive
		/// calls them on the object's behaviours.
		/// </summary>
		public void SetActive(bool value) { self = value; }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Host.FindType(className)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		// calls the named method, with 0 or 1 argument, on the object's behaviours
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Host.Call(b, methodName, value);
		}

		// active objects only; "a/b" is an object b whose parent is a, a leading "/" starts at a root object
		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split('/');
			return Host.objects.FirstOrDefault(go => go.activeInHierarchy && go.Matches(path, name.StartsWith("/")));
		}

		bool Matches(string[] path, bool rooted)
		{
			Transform t = transform;
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
				if (ReferenceEquals(t, null) || t.gameObject.name != path[i]) return false;
			return !rooted || ReferenceEquals(t, null);
		}

		/// <summary>
		/// A tag that is not defined gives null here, and an empty array from
		/// FindGameObjectsWithTag, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Camera camera { get { return go.camera; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public GUIText guiText { get { return go.guiText; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Transform : Component
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// setting it keeps the world position, rotation and scale
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				for (Transform t = value; !ReferenceEquals(t, null); t = t.parentTransform) if (t == this) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
				localScale = ReferenceEquals(value, null) ? s : Divide(s, value.lossyScale);
			}
		}

		internal void SetParent(Transform value)
		{
			if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
			parentTransform = value;
			if (!ReferenceEquals(value, null)) value.children.Add(this);
		}

		public Transform root { get { return ReferenceEquals(parentTransform, null) ? this : parentTransform.root; } }
		/// <summary>
		/// This multiplies the scales axis by axis and ignores the parent's rotation; Unity's
		/// lossyScale does take that rotation into account when a rotated parent has a non-uniform
		/// scale.
		/// </summary>
		public Vector3 lossyScale { get { return ReferenceEquals(parentTransform, null) ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return ReferenceEquals(parentTransform, null) ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = ReferenceEquals(parentTransform, null) ? value : Divide(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(parentTransform, null) ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		/// <summary>
		/// This is internal here; Unity's Transform.TransformPoint is public.
		/// </summary>
		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}
}
