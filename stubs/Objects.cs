// Stand-in for the Unity engine's objects: GameObject with its components and transform,
// ScriptableObject, and Resources with TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
	}

	public class MonoBehaviour : Object
	{
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return Activator.CreateInstance<T>();
		}
	}

	public class AudioClip : Object
	{
	}

	public class Transform
	{
		public Vector3 localPosition { get; set; }
	}

	public class GameObject : Object
	{
		// by name; a later object of the same name is the one found
		static Dictionary<string, GameObject> m_Objects = new Dictionary<string, GameObject>();
		List<MonoBehaviour> m_Components = new List<MonoBehaviour>();
		const BindingFlags m_Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public GameObject(string name)
		{
			m_Objects[name] = this;
		}

		public Transform transform { get; } = new Transform();

		public static GameObject Find(string name)
		{
			GameObject obj;
			m_Objects.TryGetValue(name, out obj);
			return obj;
		}

		public T AddComponent<T>() where T : MonoBehaviour
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			m_Components.Add(component);
			MethodInfo start = typeof(T).GetMethod("Start", m_Flags, Type.EmptyTypes);
			if (start != null)
				start.Invoke(component, null);
			return component;
		}

		// the route by which a native plugin's UnitySendMessage reaches a script
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour component in m_Components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, m_Flags);
				if (method == null)
					continue;
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				received = true;
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public static class Resources
	{
		// the Resources folder; a test points it at a folder of its own
		public static string rootPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		// a leading byte-order mark stays in the text as U+FEFF
		public static Object Load(string path, Type systemTypeInstance)
		{
			foreach (string ext in new string[] { ".xml", ".txt" })
			{
				string file = Path.Combine(rootPath, path + ext);
				if (File.Exists(file))
					return new TextAsset(Encoding.UTF8.GetString(File.ReadAllBytes(file)));
			}
			return null;
		}
	}
}
