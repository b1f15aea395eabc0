// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass: a Java class is reached by its
// full name, which names the class of the Java-side stand-in (stubs/Java) whose static fields and
// methods answer. A class with no stand-in (the activity object) holds nothing to call.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		private Type javaClass;

		public AndroidJavaObject(string className, params object[] args)
		{
			javaClass = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)javaClass.GetField(fieldName).GetValue(null);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			javaClass.GetMethod(methodName).Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)javaClass.GetMethod(methodName).Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
