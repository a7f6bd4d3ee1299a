// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the Catorize scripts use; nothing is drawn or heard, only their state is kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 384;
		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }

		// from the world point that the screen point shows, along the camera's +z
		public Ray ScreenPointToRay(Vector3 position)
		{
			// Both conversions always use the orthographic mapping, whatever orthographic holds;
			// Unity uses a perspective projection when orthographic is false.
			float unit = 2 * orthographicSize / pixelHeight;
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * new Vector3((position.x - pixelWidth / 2) * unit, (position.y - pixelHeight / 2) * unit, 0), r * new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / pixelHeight;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x / unit + pixelWidth / 2, local.y / unit + pixelHeight / 2, local.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] Material own;

		// the object's own copy of its shared material, made on first use
		public Material material
		{
			get
			{
				if (own == null) own = sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
				return own;
			}
			set { own = sharedMaterial = value; }
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; floats = new Dictionary<string, float>(source.floats); }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		// from the vertices
		public Bounds bounds
		{
			get
			{
				if (vertices.Length == 0) return new Bounds();
				Vector3 min = new Vector3(vertices.Min(v => v.x), vertices.Min(v => v.y), vertices.Min(v => v.z));
				Vector3 max = new Vector3(vertices.Max(v => v.x), vertices.Max(v => v.y), vertices.Max(v => v.z));
				return new Bounds((min + max) / 2, max - min);
			}
		}
	}

	public sealed class TextMesh : Component
	{
		public string text;
	}

	public sealed class GUIText : Behaviour
	{
		public string text;
		public Font font;
		public Vector2 pixelOffset;
	}

	public sealed class Font : Object { }

	public sealed class TextAsset : Object
	{
		public string text;
	}

	// the play state only
	public sealed class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public sealed class SerializeField : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
