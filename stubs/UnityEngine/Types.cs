// Stand-in for the Unity engine, not the engine: value types, renderers with nothing to render,
// the UI, and the ad service, which is not rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	/// <summary>Keeps Euler angles in degrees: the game only turns the camera about z.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity {
			get { return new Quaternion(); }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Touch {
	}

	/// <summary>Blank art: a name and nothing to draw.</summary>
	public class Sprite : Object {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public bool enabled = true;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
	}

	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool (string name) {
			return bools.TryGetValue(name, out bool value) && value;
		}

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}
	}

	public class AudioSource : Behaviour {
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	/// <summary>Stands for the engine's Button and EventTrigger: the handlers a scene wires to its object.</summary>
	public class Button : Behaviour {
		public Action onClick, onPointerDown, onPointerUp;
	}
}

namespace UnityEngine.Advertisements {

	/// <summary>The ad service is not rebuilt: showing an advertisement prints one line.</summary>
	public static class Advertisement {
		public static void Show () {
			Console.WriteLine("advertisement shown");
		}
	}
}
