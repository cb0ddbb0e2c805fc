// Stand-in for the Unity engine (UnityEngine), not Unity itself: the log, scene loading, links,
// screenshots as blank PNGs of the screen's size, PlayerPrefs kept in memory, renderers, sound and
// particles that keep their state, and the device's activity indicator.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine {

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug {
		public static void Log (object message) {
			Application.Write (message + "", LogType.Log);
		}

		public static void LogError (object message) {
			Application.Write (message + "", LogType.Error);
		}

		public static void LogException (Exception exception) {
			Application.Write (exception.GetType ().Name + ": " + exception.Message + "\n" + exception.StackTrace, LogType.Exception);
		}
	}

	public static class Application {
		public delegate void LogCallback (string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		public static int loadedLevel { get; internal set; }
		public static string dataPath { get { return Directory.GetCurrentDirectory (); } }
		public static string persistentDataPath { get { return Path.Combine (Directory.GetCurrentDirectory (), "persistent"); } }

		internal static void Write (string text, LogType type) {
			logMessageReceived?.Invoke (text, "", type);
		}

		/// <summary>The scene is changed at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}

		public static void OpenURL (string url) {
			Debug.Log ("OpenURL: " + url);
		}

		/// <summary>Writes the screen, a blank picture here, as a PNG at the end of the frame; a
		/// relative name is taken from where the game runs.</summary>
		public static void CaptureScreenshot (string filename) {
			string path = Path.GetFullPath (filename);
			Engine.endOfFrame.Add (() => {
				Directory.CreateDirectory (Path.GetDirectoryName (path));
				File.WriteAllBytes (path, new Texture2D (Screen.width, Screen.height).EncodeToPNG ());
			});
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static bool HasKey (string key) {
			return ints.ContainsKey (key);
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object {
		public int width { get; }
		public int height { get; }

		public Texture2D (int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipmap = false) {
			this.width = width;
			this.height = height;
		}

		/// <summary>Copies pixels of the active render texture, blank here as the screen is, so the
		/// texture's pixels stay as they are.</summary>
		public void ReadPixels (Rect source, int destX, int destY) { }

		public void Apply () { }

		/// <summary>A black RGB picture of the texture's size.</summary>
		public byte[] EncodeToPNG () {
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian (header, width);
			BinaryPrimitives.WriteInt32BigEndian (header.AsSpan (4), height);
			header[8] = 8;
			header[9] = 2;
			Chunk (png, "IHDR", header);
			MemoryStream pixels = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (pixels, CompressionLevel.Optimal)) {
				z.Write (new byte[(width * 3 + 1) * height]);
			}
			Chunk (png, "IDAT", pixels.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static void Chunk (Stream png, string type, byte[] data) {
			byte[] body = new byte[4 + data.Length], word = new byte[4];
			Encoding.ASCII.GetBytes (type, body);
			data.CopyTo (body, 4);
			BinaryPrimitives.WriteInt32BigEndian (word, data.Length);
			png.Write (word);
			png.Write (body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) {
					crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
				}
			}
			BinaryPrimitives.WriteUInt32BigEndian (word, ~crc);
			png.Write (word);
		}
	}

	/// <summary>A texture that a camera draws into; ReadPixels reads the active one.</summary>
	public class RenderTexture : Object {
		public static RenderTexture active;

		public RenderTexture (int width, int height, int depth) { }
	}

	public enum AndroidActivityIndicatorStyle { DontShow, Large, InversedLarge, Small, InversedSmall }

	public static class Handheld {
		static bool spinning;

		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { }

		public static void StartActivityIndicator () {
			Show (true);
		}

		public static void StopActivityIndicator () {
			Show (false);
		}

		static void Show (bool on) {
			if (spinning != on) {
				spinning = on;
				Debug.Log ("Handheld: activity indicator " + (on ? "started" : "stopped"));
			}
		}
	}
}
