// Stand-in for the Unity engine's Android bridge, standing for the device: each call is printed; object
// results are new stand-in objects and a static string field reads as its own name.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Console.WriteLine("Android: new " + className + Args(args));
		}

		AndroidJavaObject(bool result, string className) { this.className = className; }

		protected static string Args(object[] args) { return "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject j ? j.className : a)) + ")"; }

		protected T Result<T>(string what)
		{
			Console.WriteLine("Android: " + what);
			if (typeof(T) == typeof(string)) return (T)(object)what.Substring(what.LastIndexOf('.') + 1);
			return (T)(object)new AndroidJavaObject(true, what);
		}

		public void Call(string methodName, params object[] args) { Console.WriteLine("Android: " + className + "." + methodName + Args(args)); }
		public T Call<T>(string methodName, params object[] args) { return Result<T>(className + "." + methodName + Args(args)); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public void CallStatic(string methodName, params object[] args) { Console.WriteLine("Android: " + className + "." + methodName + Args(args)); }
		public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(className + "." + methodName + Args(args)); }
		public T GetStatic<T>(string fieldName) { return Result<T>(className + "." + fieldName); }
	}
}
