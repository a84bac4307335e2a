// Stand-in for Unity's built-in components and GUI: cameras, lights, sound, animator, colliders, renderers, IMGUI.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main { get { return Host.components.OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera"); } }

		// Orthographic, looking down z.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(((position.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((position.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, position.z - c.z);
		}
	}

	public class Light : Behaviour { }

	public class AudioListener : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		// The speaker: the clip, place and volume are logged.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Console.WriteLine("sound " + (clip != null ? clip.name : "null") + " at " + position + " volume " + volume);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
	}

	// A box of the given size centred on the object's position.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component
	{
		Material mMaterial;

		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }
		// The first read copies the shared material, or makes a blank one, and keeps it.
		public Material material { get { return mMaterial ?? (mMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material()); } }
	}

	public class MeshRenderer : Renderer { }

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		// The inset, moved by the position as a fraction of the screen.
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			return new Rect(pixelInset.x + p.x * Screen.width, pixelInset.y + p.y * Screen.height, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public class GUIStyle { }

	// Nothing is drawn: controls answer the pointer.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static bool Button(Rect position, string text, GUIStyle style) { return Input.pressed && position.Contains(Pointer()); }

		// Screen pixels (from the bottom-left) to GUI space.
		internal static Vector3 Pointer() { return matrix.InverseMultiplyPoint(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)); }
	}

	// Controls stack top-down in the area, 20 pixels a row.
	public static class GUILayout
	{
		const float RowHeight = 20;
		static Rect area;
		static float row;

		public static void BeginArea(Rect screenRect) { area = screenRect; row = screenRect.y; }
		public static void EndArea() { }
		public static void Label(string text) { row += RowHeight; }

		public static float HorizontalSlider(float value, float leftValue, float rightValue)
		{
			Vector3 p = GUI.Pointer();
			float top = row;
			row += RowHeight;
			if (!Input.held || p.y < top || p.y >= top + RowHeight) return value;
			return Math.Clamp(leftValue + (p.x - area.x) / area.width * (rightValue - leftValue), Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
		}
	}
}
