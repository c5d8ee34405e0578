// Stand-in for the Unity engine's drawing, sound and animation types; a renderer and an audio device are not rebuilt: nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TextureFormat { DXT1 = 10 }

	public class Texture : Object
	{
		[SerializeField] internal int theWidth;
		[SerializeField] internal int theHeight;
		public virtual int width { get { return this.theWidth; } }
		public virtual int height { get { return this.theHeight; } }
	}

	// A blank texture: only its size.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.theWidth = width; this.theHeight = height; }
		/// <summary>
		/// The format and mip-chain flag are ignored in this stub, unlike Unity, which allocates
		/// the texture in that format and with mipmaps when the flag is true.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		internal void Resize(int width, int height) { this.theWidth = width; this.theHeight = height; }
	}

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Vector2 mainTextureScale = Vector2.one;

		public Material() { }
		public Material(Material source)
		{
			this.name = source.name;
			this.mainTextureScale = source.mainTextureScale;
			this.textures = new Dictionary<string, Texture>(source.textures);
			this.offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Texture mainTexture { get { return this.GetTexture("_MainTex"); } set { this.SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return this.GetTextureOffset("_MainTex"); } set { this.SetTextureOffset("_MainTex", value); } }
		public void SetTexture(string name, Texture value) { this.textures[name] = value; }
		public Texture GetTexture(string name) { Texture t; return this.textures.TryGetValue(name, out t) ? t : null; }
		public void SetTextureOffset(string name, Vector2 value) { this.offsets[name] = value; }
		public Vector2 GetTextureOffset(string name) { Vector2 v; return this.offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
	}

	public class Renderer : Component
	{
		[SerializeField] internal Material shared;
		Material own;

		// Each renderer gets its own copy when first read.
		public Material material
		{
			get
			{
				if (this.own == null)
				{
					this.own = this.shared != null ? new Material(this.shared) : new Material();
					this.own.name = (this.shared != null ? this.shared.name : "Default") + " (Instance)";
					this.shared = this.own;
				}
				return this.own;
			}
			set { this.shared = value; this.own = null; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The rect and pivot are dropped, so the sprite keeps only its texture, unlike Unity,
			// which uses them to set the sprite's area and pivot.
			Sprite s = new Sprite();
			s.texture = texture;
			return s;
		}
	}

	public class TextMesh : Component
	{
		public float characterSize = 1;
	}

	public static class ScreenCapture
	{
		// Writes a blank PNG of the screen's size.
		public static void CaptureScreenshot(string filename)
		{
			// The file is written during the call and holds only black greyscale pixels, unlike
			// Unity, which captures the rendered frame and writes it at the end of the frame.
			using (MemoryStream png = new MemoryStream())
			{
				png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				byte[] ihdr = new byte[13];
				Big(ihdr, 0, Screen.width);
				Big(ihdr, 4, Screen.height);
				ihdr[8] = 8; ihdr[9] = 0;
				Chunk(png, "IHDR", ihdr);
				byte[] raw = new byte[(Screen.width + 1) * Screen.height];
				using (MemoryStream z = new MemoryStream())
				{
					using (System.IO.Compression.ZLibStream zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) zs.Write(raw, 0, raw.Length);
					Chunk(png, "IDAT", z.ToArray());
				}
				Chunk(png, "IEND", new byte[0]);
				File.WriteAllBytes(filename, png.ToArray());
			}
		}

		static uint Crc(byte[] data)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return c ^ 0xFFFFFFFF;
		}

		static void Big(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4];
			Big(len, 0, data.Length);
			s.Write(len, 0, 4);
			byte[] body = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			s.Write(body, 0, body.Length);
			byte[] crc = new byte[4];
			Big(crc, 0, (int)Crc(body));
			s.Write(crc, 0, 4);
		}
	}

	public class AudioClip : Object
	{
		[SerializeField] internal int samples;
		[SerializeField] internal int frequency = 44100;
		public float length { get { return (float)this.samples / this.frequency; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.samples = lengthSamples;
			c.frequency = frequency;
			return c;
		}
	}

	// Records what would play; an audio device is not rebuilt.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public float dopplerLevel = 1;
		public float spatialBlend;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying turns true and then stays true in this stub, unlike Unity, where it goes false
		/// when a non-looping clip ends.
		/// </summary>
		public void Play() { this.isPlaying = true; }
	}

	public enum WrapMode { Loop = 2 }

	public class AnimationClip : Object
	{
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
	}

	// Records the clip that plays.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = new AnimationState();
			s.wrapMode = clip.wrapMode;
			this.states[newName] = s;
		}

		public AnimationState this[string name] { get { AnimationState s; return this.states.TryGetValue(name, out s) ? s : null; } }

		public void CrossFade(string animation) { this.CrossFade(animation, 0.3f); }

		public void CrossFade(string animation, float fadeLength)
		{
			// The fade length is ignored and the switch is instant in this stub, unlike Unity,
			// which blends the clips over that many seconds.
			if (this.states.ContainsKey(animation)) this.playing = animation;
			else Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
		}

	}

	public struct AnimatorStateInfo { }
	public struct AnimatorTransitionInfo { }

	// Records the state that plays.
	public class Animator : Behaviour
	{
		public string playing;
		/// <summary>
		/// The duration, layer and time offset are ignored and the state name is not checked in
		/// this stub, unlike Unity, which blends over the duration and logs a warning for an
		/// unknown state.
		/// </summary>
		public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset) { this.playing = stateName; }
	}
}
