// Stand-in for UnityEngine's asset types Sprite, Texture, Texture2D, TextureFormat, Material and AssetBundle:
// blank assets that keep the values they are given.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		private byte[] m_Data;

		public Texture2D() { width = 2; height = 2; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { format = textureFormat; }

		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

		public void Apply() { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		/// <summary>
		/// No pixels are kept: SetPixel is ignored and GetPixel always gives Color.clear, unlike
		/// Unity.
		/// </summary>
		public void SetPixel(int x, int y, Color color) { }
		public Color GetPixel(int x, int y) { return Color.clear; }

		// No image codec: the bytes are kept and given back as they came.
		public bool LoadImage(byte[] data) { m_Data = data; return data != null; }
		public byte[] EncodeToPNG() { return m_Data ?? new byte[0]; }
		public byte[] EncodeToJPG() { return m_Data ?? new byte[0]; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		/// <summary>
		/// The bounds are centred on zero whatever the pivot, while Unity's sprite bounds shift
		/// with the pivot.
		/// </summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }

		public Sprite() { rect = new Rect(0f, 0f, 2f, 2f); pivot = new Vector2(0.5f, 0.5f); }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			s.pivot = pivot;
			s.pixelsPerUnit = pixelsPerUnit;
			s.name = texture != null ? texture.name : "";
			return s;
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public Vector3 extents { get { return size * 0.5f; } }
	}

	public class Material : Object
	{
		private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		public Material() { }
		/// <summary>
		/// Copies only color and name, while Unity's copy constructor also takes the shader
		/// properties and the texture.
		/// </summary>
		public Material(Material source) { if (source != null) { color = source.color; name = source.name; } }

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetVector(string name, Vector4 value) { vectors[name] = value; }
		public Vector4 GetVector(string name) { Vector4 v; return vectors.TryGetValue(name, out v) ? v : Vector4.zero; }
	}

	// A bundle file on disk stands for its assets: each asking gives a blank asset of the asked type and name.
	public class AssetBundle : Object
	{
		private static readonly List<AssetBundle> loaded = new List<AssetBundle>();
		private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static AssetBundle LoadFromFile(string path)
		{
			if (path == null || !File.Exists(path)) return null;
			foreach (AssetBundle b in loaded)
				if (b.path == path) return null; // Unity refuses to load the same bundle twice
			AssetBundle bundle = new AssetBundle();
			bundle.path = path;
			bundle.name = Path.GetFileName(path);
			loaded.Add(bundle);
			return bundle;
		}

		internal string path;

		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

		public Object LoadAsset(string name, Type type)
		{
			Object o;
			string key = type.FullName + ":" + name;
			if (!assets.TryGetValue(key, out o) || !o)
			{
				o = Resources.CreateBlank(type, name);
				assets[key] = o;
			}
			return o;
		}

		/// <summary>
		/// Always true, while Unity answers whether the bundle holds an asset of that name.
		/// </summary>
		public bool Contains(string name) { return true; }

		public void Unload(bool unloadAllLoadedObjects)
		{
			loaded.Remove(this);
			if (unloadAllLoadedObjects) foreach (Object o in assets.Values) Object.DestroyImmediate(o);
			assets.Clear();
		}

		public static void UnloadAllAssetBundles(bool unloadAllObjects)
		{
			foreach (AssetBundle b in loaded.ToArray()) b.Unload(unloadAllObjects);
		}

		internal static void ResetAll() { loaded.Clear(); }
	}
}
