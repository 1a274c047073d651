// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts,
// the start and the tests call. A GameObject holds components and, as the engine does, calls a
// message method (Awake, Start, Update) on each of them; whoever drives the frames sets Time.deltaTime.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : MonoBehaviour
		{
			foreach (MonoBehaviour component in components)
				if (component is T found)
					return found;
			return null;
		}

		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour component in components)
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)?.Invoke(component, null);
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;
		public bool enabled = true;

		public T GetComponent<T>() where T : MonoBehaviour
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class TextAsset
	{
		public readonly string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}
}
