// Stand-in for the Unity engine: only the members src/ calls; what Unity would show or play is printed.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Unity returns a full copy named with (Clone) appended; this stub prints and returns an
		/// empty GameObject with the same name.
		/// </summary>
		public static Object Instantiate(Object original) {
			Console.WriteLine("show " + original.name);
			return new GameObject { name = original.name };
		}

		/// <summary>
		/// Unity removes the object at frame end; this stub only prints.
		/// </summary>
		public static void Destroy(Object obj) => Console.WriteLine("remove " + obj.name);
	}

	public class GameObject : Object {
		public Transform transform = new Transform();
		List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

		// Calls that method on each component, as Unity sends Start, Update and OnTriggerEnter2D.
		public void SendMessage(string methodName, params object[] args) {
			foreach (Component c in components)
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class Transform {
		public Vector3 position;

		public void Translate(Vector3 translation) {
			position.x += translation.x;
			position.y += translation.y;
		}
	}

	public struct Vector3 {
		public float x, y;
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3 { x = a.x - b.x, y = a.y - b.y };
		public static Vector3 operator *(Vector3 a, float d) => new Vector3 { x = a.x * d, y = a.y * d };
		/// <summary>
		/// Unity sets a vector shorter than 1e-5 to zero; this stub scales it up by as much as 1e5
		/// instead.
		/// </summary>
		public void Normalize() => this = this * (1 / MathF.Max(MathF.Sqrt(x * x + y * y), 1e-5f));
		public override string ToString() => $"({x:0.00}, {y:0.00})";
	}

	public static class Vector2 {
		public static readonly Vector3 left = new Vector3 { x = -1 };
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
		public override string ToString() => $"({r}, {g}, {b}, {a})";
	}

	public class SpriteRenderer : Component {
		public Color32 color = new Color32(255, 255, 255, 255);
	}

	public class AudioClip : Object { }

	public class AudioSource {
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine($"play {clip.name} at {volumeScale}");
	}

	public class Animator {
		public void Play(string stateName) => Console.WriteLine("animate " + stateName);
	}

	public class Collider2D {
		public string tag;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application {
		// The host sets this to build its scene anew.
		public static Action<int> levelLoader;
		public static void LoadLevel(int index) => levelLoader(index);
	}
}

namespace UnityEngine.UI {
	public class Text {
		public string text;
	}
}
