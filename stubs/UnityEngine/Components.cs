// Stand-in for Unity's built-in components and assets: renderers, materials, colliders,
// rigidbodies, audio, particles, animation, camera, text meshes and meshes. They keep state
// only; nothing is drawn or heard. An AudioSource plays for its clip's length in simulated time.
using System;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, RGB = 3 }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		/// <summary>
		/// Empty here, so the texture's pixels are never filled; Unity copies the screen region
		/// into the texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; }
		/// <summary>
		/// The property name is ignored and the main texture offset is always set, unlike Unity,
		/// which sets the named texture.
		/// </summary>
		public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string property, Vector2 scale) { mainTextureScale = scale; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared, own;
		// Reading material gives this renderer its own copy, as in Unity.
		public Material material
		{
			get { if (own == null) { own = shared == null ? new Material() : new Material(shared); own.name = (shared == null ? "" : shared.name) + " (Instance)"; } return own; }
			set { own = value; }
		}
		public Material sharedMaterial { get { return own ?? shared; } set { shared = value; own = null; } }
		internal override void OnCloned() { if (own != null) own = new Material(own); }
	}
	public class MeshRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { public Mesh mesh; }

	public class Mesh : Object
	{
		public int combined;
		/// <summary>
		/// Only the count is kept and no geometry is merged, unlike Unity, which builds the
		/// combined mesh.
		/// </summary>
		public void CombineMeshes(CombineInstance[] combine) { combined = combine.Length; }
	}
	public struct CombineInstance { public Mesh mesh; public Matrix4x4 transform; }
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { public Vector3 center; public Vector3 size = Vector3.one; }
	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
	public class MeshCollider : Collider { }
	public class Rigidbody : Component { public bool detectCollisions = true; }

	public class AudioClip : Object
	{
		public float length;
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		public int priority = 128;
		double playingUntil = -1;
		public bool isPlaying { get { return clip != null && (loop ? playingUntil >= 0 : Engine.now < playingUntil); } }
		public void Play() { if (clip != null) playingUntil = Engine.now + clip.length; }
		void Awake() { if (playOnAwake) Play(); }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true, isPlaying, isPaused;
		public float emissionRate = 10, startSize = 1;
		public void Play() { isPlaying = true; isPaused = false; }
		public void Stop() { isPlaying = false; isPaused = false; }
		public void Pause() { isPaused = true; isPlaying = false; }
	}

	public class AnimationClip : Object { public float length = 1; }
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		double playingUntil = -1;
		public bool isPlaying { get { return Engine.now < playingUntil; } }
		public bool Play() { return clip != null && Play(clip.name); }
		/// <summary>
		/// The name is ignored and this always returns true; Unity returns false when no clip of
		/// that name can be played.
		/// </summary>
		public bool Play(string name) { playingUntil = Engine.now + (clip == null ? 1 : clip.length); return true; }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		// World units per screen pixel; the camera looks straight down on the x/z plane.
		public const float UnitsPerPixel = 0.02f;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float nearClipPlane = 0.3f;
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (var g in Engine.SceneObjects())
				{
					if (!g.activeInHierarchy) continue;
					var c = g.GetComponent<Camera>();
					if (c == null || !c.enabled) continue;
					if (g.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y - p.z, c.z + (p.y - Screen.height / 2f) * UnitsPerPixel);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			var c = transform.position;
			return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.z - c.z) / UnitsPerPixel + Screen.height / 2f, c.y - w.y);
		}
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
	}

	public class Font : Object { }
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public Color color = Color.white;
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
	}
}
