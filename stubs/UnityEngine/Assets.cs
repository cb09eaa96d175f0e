// Stand-in for Unity's assets and renderers: Material, Renderer and its kinds, Texture2D with
// real pixels (PNG through BigGustave), Sprite, TextAsset, Font, Camera, Animator, the legacy
// Animation, AudioSource, GUIText and TextMesh. Nothing is drawn. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BigGustave;

namespace UnityEngine
{
	/// <summary>
	/// Stores what scripts set on materials, renderers, animators and animations in fields and
	/// dictionaries; textures hold a real colour array that BigGustave loads from and encodes to
	/// PNG.
	/// </summary>
	public class Material : Object
	{
		internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
		public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 value) { offsets[propertyName] = value; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero; }

		internal Material Copy()
		{
			var m = new Material { name = name + " (Instance)" };
			foreach (var p in colors) m.colors[p.Key] = p.Value;
			foreach (var p in textures) m.textures[p.Key] = p.Value;
			foreach (var p in offsets) m.offsets[p.Key] = p.Value;
			return m;
		}
	}

	public class Renderer : Behaviour
	{
		Material[] shared = new Material[0];
		bool instanced;

		public Material[] sharedMaterials { get { return shared; } set { shared = value; instanced = false; } }

		/// <summary>This renderer's own copies, made on first use; from then on they are its shared ones too.</summary>
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					shared = shared.Select(m => m.Copy()).ToArray();
					instanced = true;
				}
				return shared;
			}
		}

		public Material material { get { return materials[0]; } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		internal readonly SortedDictionary<int, float> weights = new SortedDictionary<int, float>();

		public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }

		/// <summary>
		/// format and mipmap are ignored: every texture keeps full float colours, where Unity
		/// stores pixels in the chosen format.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			Allocate(width, height);
		}

		void Allocate(int w, int h)
		{
			width = w;
			height = h;
			pixels = new Color[w * h];
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }

		/// <summary>Gives the texture a new size; its pixels are cleared.</summary>
		public bool Resize(int w, int h)
		{
			Allocate(w, h);
			return true;
		}

		/// <summary>
		/// Apply does nothing, and makeNoLongerReadable is ignored, so pixels stay readable
		/// afterwards, unlike Unity.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		/// <summary>Copies a block of the screen, which is all one clear colour, to (destX, destY).</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
					bool onScreen = sx >= 0 && sy >= 0 && sx < Screen.width && sy < Screen.height;
					if (onScreen && dx < width && dy < height) pixels[dy * width + dx] = Screen.clearColor;
				}
			}
		}

		public byte[] EncodeToPNG()
		{
			PngBuilder builder = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					builder.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), x, height - 1 - y);
				}
			}
			return builder.Save(new PngBuilder.SaveOptions());
		}

		static byte ToByte(float v) { return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f); }

		public bool LoadImage(byte[] data)
		{
			Png png = Png.Open(data, (IChunkVisitor)null);
			Allocate(png.Width, png.Height);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Pixel p = png.GetPixel(x, height - 1 - y);
					pixels[y * width + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, png.HasAlphaChannel ? p.A / 255f : 1f);
				}
			}
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = texture.name };
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }

		public override string ToString() { return text; }
	}

	public class Font : Object { }

	public class AnimationClip : Object { }

	public class Camera : Behaviour { }

	public struct AnimatorStateInfo
	{
		internal string state;

		/// <summary>
		/// Only an exact match counts here; Unity's IsName also accepts the state's full path with
		/// its layer name.
		/// </summary>
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		internal readonly Dictionary<(AvatarIKGoal, bool), float> ikWeights = new Dictionary<(AvatarIKGoal, bool), float>();
		internal readonly Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();

		/// <summary>Stand-in for the animator controller that the scene gives it: names the current state.</summary>
		public Func<Animator, string> controller = a => "Idle";

		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = "trigger"; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = controller(this) }; }

		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ikWeights[(goal, true)] = value; }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { ikWeights[(goal, false)] = value; }
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { ikPositions[goal] = goalPosition; }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { }
	}

	public class Animation : Behaviour
	{
		internal string playing;

		/// <summary>
		/// Any name counts as played and gives true; Unity returns false when no clip of that name
		/// exists.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void Stop(string name)
		{
			if (playing == name) playing = null;
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Logs instead of playing a clip, which Unity does without a log.
		/// </summary>
		public void Play() { Debug.Log("AudioSource.Play: " + name); }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = string.Empty;
		public int fontSize { get; set; }
		public Material material { get; set; } = new Material();
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = string.Empty;
	}
}
