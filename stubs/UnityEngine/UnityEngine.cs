// A stand-in for the Unity engine: only the members that src/ calls, and those a host needs to set the scene and input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		static List<GameObject> created = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string tag;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			created.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { name = name, gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			// Searches every object ever built, newest first, and gives null for an unused tag;
			// Unity throws for a tag not defined in its tag list.
			return created.FindLast(o => o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Light light { get { return gameObject.GetComponent<Light>(); } }

		public void SendMessage(string methodName) {
			// Calls the method on this component alone; Unity's SendMessage reaches every script
			// on the object.
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {}

	public class Light : Behaviour {}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Texture : Object {}

	public class Camera : Behaviour {
		public static Camera main = new Camera();

		// orthographic, one pixel a world unit, origin at the screen's bottom-left
		public Vector3 WorldToScreenPoint(Vector3 position) {
			return position;
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool[] mouseButtonsDown = new bool[3];
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static float GetAxis(string axisName) {
			// An unset axis reads 0 here; Unity throws for an axis that is not set up.
			return axes.GetValueOrDefault(axisName);
		}

		public static bool GetMouseButtonDown(int button) {
			return mouseButtonsDown[button];
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return Math.Clamp(value, min, max);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only, unlike Unity, which stores prefs between runs.
		/// </summary>
		static Dictionary<string, int> saved = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) {
			return saved.GetValueOrDefault(key, defaultValue);
		}

		public static void SetInt(string key, int value) {
			saved[key] = value;
		}
	}

	public static class Shader {
		static HashSet<string> keywords = new HashSet<string>();

		public static void EnableKeyword(string keyword) {
			keywords.Add(keyword);
		}

		public static void DisableKeyword(string keyword) {
			keywords.Remove(keyword);
		}

		public static bool IsKeywordEnabled(string keyword) {
			return keywords.Contains(keyword);
		}
	}

	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) {}
	}

	public class ExecuteInEditMode : Attribute {}
}
