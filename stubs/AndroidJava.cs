// Stand-in for the Unity engine's bridge to Java: a Java class that the code names is the C# class
// of the same full name in stubs/, and a call goes to its method of that name.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected Type m_Class;
		protected object m_Object;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_Class = FindClass(className);
			m_Object = Activator.CreateInstance(m_Class, args);
		}

		protected AndroidJavaObject(Type type, object obj)
		{
			m_Class = type;
			m_Object = obj;
		}

		protected static Type FindClass(string className)
		{
			return typeof(AndroidJavaObject).Assembly.GetType(className, true);
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(m_Object, methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Result<T>(Invoke(m_Object, methodName, args));
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(null, methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Result<T>(Invoke(null, methodName, args));
		}

		object Invoke(object target, string methodName, object[] args)
		{
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			MethodInfo method = m_Class.GetMethod(methodName, flags);
			if (method == null)
				throw new MissingMethodException(m_Class.FullName, methodName);
			return method.Invoke(target, args);
		}

		// a Java object comes back wrapped
		static T Result<T>(object result)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return result == null ? default(T) : (T)(object)new AndroidJavaObject(result.GetType(), result);
			return (T)result;
		}

		public void Dispose()
		{
			m_Object = null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(FindClass(className), null)
		{
		}
	}
}
