// Stand-in for the Unity engine, which can't be had here: not the engine, only the members that
// src/ and the iTween stand-in call, and Engine.Frame, which does the engine's part of one frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Object {
		public string name;
	}

	public class Texture2D : Object {
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform = new Transform();
		public bool activeInHierarchy { get; private set; } = true;
		public GameObject(string name) { this.name = name; scene.Add(this); }
		public GUITexture guiTexture { get { return components.OfType<GUITexture>().FirstOrDefault(); } }
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public void SetActive(bool value) { activeInHierarchy = value; }
		public static GameObject Find(string name) { return scene.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class GUITexture : Component {
		public Texture2D texture;
		public Rect pixelInset;
		public Color color = new Color(.5f, .5f, .5f, .5f);
		public Rect GetScreenRect() {
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect((p.x - s.x / 2) * Screen.width + pixelInset.x, (p.y - s.y / 2) * Screen.height + pixelInset.y,
				s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		public static float time;
	}

	public static class Input {
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		internal static bool held;
		/// <summary>
		/// The button number is ignored and every button answers with the one held flag that
		/// Engine.Frame sets, unlike Unity, which reports each button apart.
		/// </summary>
		public static bool GetMouseButton(int button) { return held; }
	}

	public static class Resources {
		// Art ships as Resources/NAME.png beside the built program.
		public static Object Load(string name) {
			// A name with a matching .png gives an empty Texture2D bearing that name, where Unity
			// loads the asset itself; both give null when none exists.
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".png")) ? new Texture2D { name = name } : null;
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel(string name) {
			// The scene is only emptied and the name recorded; unlike Unity, no object of the
			// named level is made.
			GameObject.scene.Clear();
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Engine {
		static GameObject pressed;

		// One frame: mouse messages to the frontmost object under the press, then Start and Update.
		public static void Frame(Vector2 mouse, bool held) {
			Input.mousePosition = new Vector3(mouse.x, mouse.y, 0);
			if (held && !Input.held) {
				pressed = null;
				foreach (GameObject o in GameObject.scene)
					if (o.activeInHierarchy && o.guiTexture != null && o.guiTexture.GetScreenRect().Contains(mouse)
						&& (pressed == null || o.transform.position.z > pressed.transform.position.z))
						pressed = o;
				Send(pressed, "OnMouseDown");
			}
			if (!held && Input.held)
				Send(pressed, "OnMouseUp");
			Input.held = held;
			foreach (GameObject o in GameObject.scene.ToArray())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
					if (o.activeInHierarchy) {
						if (!b.started) {
							b.started = true;
							Call(b, "Start");
						}
						Call(b, "Update");
					}
			// Time moves a fixed 1/60 second a frame, unlike Unity's real elapsed time, so 180
			// frames make three seconds.
			Time.time += 1 / 60f;
		}

		static void Send(GameObject o, string message) {
			if (o != null)
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
					Call(b, message);
		}

		static void Call(MonoBehaviour b, string message) {
			b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
		}
	}
}
