// Stand-in for the Unity engine, which can't run here: only the members the game's scripts call.
// It draws nothing; it prints a line for what a player would see change. Frame.Run is its own: the
// start calls it to play Unity's frame loop.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static List<GameObject> scene = new();

		/// <summary>
		/// Includes inactive objects, unlike Unity's version, which skips them by default.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Component
		{
			return scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Empty here; Unity keeps the target across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new();
		public string name;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Animation animation => GetComponent<Animation>();

		public static GameObject Find(string name)
		{
			return scene.Find(g => g.activeSelf && g.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			// Runs even on an inactive GameObject; Unity defers Awake until activation.
			component.SendMessage("Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				Debug.Log(name + (value ? " shown" : " hidden"));
			}
			activeSelf = value;
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				component.SendMessage(methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Animation animation => gameObject.animation;

		/// <summary>
		/// Reaches only this component; Unity calls every MonoBehaviour on the GameObject.
		/// </summary>
		public void SendMessage(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time)
		{
			Frame.invokes.Add((this, methodName, Time.time + time));
		}

		public void CancelInvoke(string methodName)
		{
			Frame.invokes.RemoveAll(call => call.target == this && call.methodName == methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
	}

	public class Animation : Component
	{
		public void Play(string animation)
		{
			Debug.Log(gameObject.name + " plays " + animation);
		}
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new();
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color black = new() { a = 1 };
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class Time
	{
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Debug.Log("open " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// In memory only and lost at exit; Unity saves prefs on the device.
		/// </summary>
		static Dictionary<string, string> prefs = new();

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return HasKey(key) ? int.Parse(prefs[key]) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.GetValueOrDefault(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value.ToString();
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			// Only .txt files beside the program load, as TextAssets; Unity loads any asset type.
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
		}
	}

	public static class Frame
	{
		internal static List<(MonoBehaviour target, string methodName, float time)> invokes = new();

		public static void Run(float deltaTime)
		{
			Time.time += deltaTime;
			foreach (var call in invokes.FindAll(call => call.time <= Time.time))
			{
				invokes.Remove(call);
				call.target.SendMessage(call.methodName);
			}
			foreach (MonoBehaviour behaviour in Object.scene.FindAll(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			{
				behaviour.SendMessage("Update");
			}
		}
	}
}
