// Stand-in for Unity's rendering, camera, animation and asset components: plain data, with only the members called.
namespace UnityEngine
{
	/// <summary>Plain orthographic: one world unit is one screen pixel, looking along +z.</summary>
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return new Vector3(position.x, position.y, position.z - transform.position.z); }
	}

	/// <summary>Records the clip playing.</summary>
	public class Animation : Behaviour
	{
		public string playing;
		public void Play() { playing = "default"; }
		public void Play(string animation) { playing = animation; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Rect rect, textureRect;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Texture2D : Object
	{
		public readonly int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }
}
