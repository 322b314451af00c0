// Part of the stand-in of the Unity engine: AndroidJavaClass/AndroidJavaObject, standing in for the Android plugins that
// Android.cs names (com.unity3d.player.UnityPlayer, jp.ne.sakura.torladex.plugin.Call for billing,
// jp.ne.sakura.torladex.plugin.AdMob for ads). Billing answers unpaid; calls are accepted, recorded and ignored.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal string className;
		internal AndroidJavaObject(string className) { this.className = className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		// Every CallStatic, as "class.method(args)" (Java objects such as the activity left out).
		public static List<string> calls = new List<string>();
		static string isEndAnswer = "no";
		static int buyNumAnswer;

		// For tests only: the answers of the billing plugin to isEnd and buyNum.
		public static void setBillingAnswer(string isEnd, int buyNum) { isEndAnswer = isEnd; buyNumAnswer = buyNum; }
		public static void reset() { setBillingAnswer("no", 0); calls.Clear(); }

		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
		}

		public void CallStatic(string methodName, params object[] args) { CallStatic<object>(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			calls.Add(className + "." + methodName + "(" + string.Join(",", args.Where(a => !(a is AndroidJavaObject))) + ")");
			object answer = methodName == "isEnd" ? isEndAnswer : methodName == "getList" ? string.Empty : methodName == "buyNum" ? (object)buyNumAnswer : null;
			return answer is T ? (T)answer : default(T);
		}
	}
}
