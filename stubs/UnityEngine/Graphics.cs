// Stand-in for the Unity engine's textures, cameras, GUI elements and Collider. There is no
// renderer: rendering and reading pixels draw nothing, so every image is black, of the right size.
// PNG bytes are encoded by StbImageWriteSharp.
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 }

	public enum TextAnchor { MiddleCenter }

	public class Font : Object { }

	public class Texture2D : Object
	{
		int width, height;
		byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		public void ReadPixels(Rect source, int destX, int destY) { }

		public byte[] EncodeToPNG()
		{
			using MemoryStream png = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray();
		}
	}

	public class RenderTexture : Object
	{
		public static RenderTexture active { get; set; }

		public RenderTexture(int width, int height, int depth) { }
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture { get; set; }

		public static Camera[] allCameras =>
			GameObject.live.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c && c.enabled).ToArray();

		public static Camera main =>
			GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

		public void Render() { }
	}

	public class WaitForEndOfFrame { }

	public class GUIText : Behaviour
	{
		public string text { get; set; }
		public TextAnchor anchor { get; set; }
		public Font font { get; set; }
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture { get; set; }
	}

	public class Collider : Component { }
}
