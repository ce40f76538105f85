// Stand-in for the Unity engine's bridge to Android's Java classes: there is no Java here, so a
// static field gives a plain object and a static call prints the class, method and arguments.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("Java " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}
