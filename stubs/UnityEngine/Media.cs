// Plain stand-in of the Unity engine (UnityEngine): audio as state only (no sound), cameras with an
// orthographic view and no renderer, textures that encode a real PNG. Not Unity's code.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine {

	public class AudioClip : Object {
		public readonly float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute, loop, playOnAwake;
		public float volume = 1f, pitch = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f, aspect = 16f / 9f;
		public RenderTexture targetTexture;

		/// The active camera tagged MainCamera.
		public static Camera main {
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera" && c.enabled); }
		}

		public Vector3 WorldToViewportPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}

		/// No renderer: the target gets a blank image.
		public void Render() {
			if (targetTexture != null) Array.Clear(targetTexture.pixels);
		}
	}

	public class RenderTexture : Object {
		public static RenderTexture active;
		public readonly int width, height;
		internal readonly byte[] pixels;

		public RenderTexture(int width, int height, int depth) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object {
		public readonly int width, height;
		readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		/// Copies the rectangle from the active render texture to (destX, destY).
		public void ReadPixels(Rect source, int destX, int destY) {
			RenderTexture rt = RenderTexture.active;
			for (int y = 0; y < (int)source.height && y + destY < height; y++) {
				int count = Math.Min((int)source.width, width - destX) * 3;
				Array.Copy(rt.pixels, (((int)source.y + y) * rt.width + (int)source.x) * 3, pixels, ((destY + y) * width + destX) * 3, count);
			}
		}

		/// The bytes of a valid PNG: 8-bit RGB, rows top first, no filter.
		public byte[] EncodeToPNG() {
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Optimal, true)) {
				for (int y = height - 1; y >= 0; y--) {
					z.WriteByte(0);
					z.Write(pixels, y * width * 3, width * 3);
				}
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream png, string type, byte[] data) {
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			var number = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			png.Write(number);
			png.Write(body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
			png.Write(number);
		}
	}
}
