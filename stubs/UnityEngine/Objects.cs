// Stand-in for the Unity 4 engine (UnityEngine): the scene objects, their components and the
// behaviours' calls, as the game's scripts use them. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		// As in Unity, a destroyed object counts as false.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals(o, null) && o.alive;
		}

		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be copied here, and any other Object makes this cast throw;
			// Unity also accepts a component and copies its whole object.
			return ((GameObject)original).Clone(null);
		}

		/// <summary>
		/// Takes effect at once, removing the component or flagging the object and its children.
		/// Unity instead delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Component c = obj as Component;
			if (c != null)
				c.gameObject.components.Remove(c);
			else
				foreach (Transform child in ((GameObject)obj).transform)
					Destroy(child.gameObject);
			obj.destroyed = true;
		}

		internal Object Copy ()
		{
			return (Object)MemberwiseClone();
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool asset;
		public Transform transform;

		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		// Prefabs registered as resources are assets: not in the scene, found by no Find, never run.
		internal bool inScene
		{
			get
			{
				Transform root = transform;
				while (root.parent != null)
					root = root.parent;
				return !destroyed && !root.gameObject.asset;
			}
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public Component AddComponent (Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T[] GetComponents<T> () where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			return found.ToArray();
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find (string name)
		{
			foreach (GameObject o in Engine.objects)
				if (o.name == name && o.inScene && o.activeInHierarchy)
					return o;
			return null;
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					Engine.Call((MonoBehaviour)c, methodName, value);
		}

		// Copies the object with its children and components; the copy's behaviours wake once it is whole.
		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.asset = true;
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform)) {
					// MemberwiseClone is shallow, so fields that point at components or objects
					// inside the original still point at the originals. Unity redirects such
					// references to the matching parts of the copy.
					Component cc = (Component)c.Copy();
					cc.gameObject = copy;
					copy.components.Add(cc);
				}
			foreach (Transform child in transform)
				child.gameObject.Clone(copy.transform);
			copy.asset = false;
			if (parent == null)
				copy.wake();
			return copy;
		}

		void wake ()
		{
			foreach (Component c in components)
				if (!(c is Transform))
					Engine.Added(c);
			foreach (Transform child in transform)
				child.gameObject.wake();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return !destroyed && gameObject.alive; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, steps = routine });
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, methodName, null));
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Routine { owner = this, method = methodName, wake = Time.time + time, frame = Engine.frame });
		}

		public static void print (object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// World position: the parent's position plus the local one; the parent's rotation and scale are left out.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
		}

		// Enumerates a copy, so a child can be detached while enumerating.
		public IEnumerator GetEnumerator ()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
