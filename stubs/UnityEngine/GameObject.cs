// Part of the stand-in of the Unity engine: game objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tr;
		bool activeSelfFlag = true;
		// An asset (what Resources.Load returns) is never in the scene and never updated.
		internal bool isAsset;
		internal bool keepOnLoad;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false, EngineHost.loadingAsset) { }
		internal GameObject(string name, bool rect, bool asset)
		{
			this.name = name;
			isAsset = asset;
			attach(rect ? new RectTransform() : new Transform());
			if (!asset) EngineHost.register(this);
		}

		internal void attach(Component c)
		{
			c.go = this;
			if (c is Transform) {
				if (tr != null) components.Remove(tr);
				tr = (Transform)c;
				components.Insert(0, c);
			} else {
				components.Add(c);
			}
		}

		public Transform transform { get { return tr; } }
		/// <summary>
		/// Any tag is accepted here; Unity throws when the tag is not defined in the project.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			if (value) EngineHost.activated(this);
		}

		internal void setActiveQuiet(bool value) { activeSelfFlag = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			attach(c);
			if (!isAsset) EngineHost.awakeIfActive(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) {
				if (c is T && !c.destroyed) return (T)(object)c;
			}
			return default(T);
		}
		public Component GetComponent(Type t)
		{
			foreach (Component c in components) {
				if (t.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> l = new List<T>();
			foreach (Component c in components) {
				if (c is T && !c.destroyed) l.Add((T)(object)c);
			}
			return l.ToArray();
		}

		/// <summary>
		/// Only an exact name matches here; Unity also reads a name with slashes as a path down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return EngineHost.find(name); }
	}
}
