// Part of the stand-in of the Unity engine: components and behaviours.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		// Life cycle, kept by EngineHost.
		[NonSerialized] internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		internal override string getObjectName() { return go == null ? base.getObjectName() : go.name; }
		internal override void setObjectName(string n) { if (go == null) base.setObjectName(n); else go.name = n; }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;
		public bool enabled
		{
			get { return enabledSelf; }
			set { enabledSelf = value; }
		}
	}

	/// <summary>
	/// Unlike Unity's MonoBehaviour, this one adds no members, such as coroutines or Invoke.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
	}
}
