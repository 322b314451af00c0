// Part of the stand-in of the Unity engine: the base of every engine object, with Unity's null.
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		// Set when the object is destroyed: from then on it compares equal to null.
		[NonSerialized] internal bool destroyed;
		string objectName = string.Empty;

		public string name { get { return getObjectName(); } set { setObjectName(value); } }
		internal virtual string getObjectName() { return objectName; }
		internal virtual void setObjectName(string n) { objectName = n; }

		internal static bool isNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static implicit operator bool(Object o) { return !isNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = isNull(a), bn = isNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && isNull(this)); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { EngineHost.destroy(o); }
		public static void DontDestroyOnLoad(Object o) { EngineHost.dontDestroy(o); }
		public static Object Instantiate(Object original) { return EngineHost.instantiate(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.instantiate(original); }
	}
}
