// Stand-in for the Unity 4 engine (UnityEngine), which no registry serves: objects, components and
// the life of a script. Written from the scripts' calls, not from the engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		string objectName;
		bool gone;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool destroyed { get { return gone; } set { gone = value; } }

		/// <summary>
		/// A destroyed object equals null and converts to false.
		/// </summary>
		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? (object)a == (object)b : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		internal Object Copy () { return (Object)MemberwiseClone (); }

		/// <summary>
		/// Copies a GameObject with its components and children into the scene, at that place.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone (null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour script in copy.GetComponentsInChildren<MonoBehaviour> ())
				Scene.Wake (script);
			return copy;
		}

		/// <summary>
		/// Removes the object at the end of the frame, or after that many seconds of game time.
		/// </summary>
		public static void Destroy (Object obj, float seconds = 0)
		{
			Scene.Later (Scene.destroys, obj, null, seconds);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		readonly bool inScene;

		/// <summary>
		/// A new object joins the scene; a prefab stays out of it, and only Instantiate copies it in.
		/// </summary>
		public GameObject (string name, bool prefab = false)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			inScene = !prefab;
			if (inScene)
				Scene.objects.Add (this);
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (inScene && component is MonoBehaviour)
				Scene.Wake ((MonoBehaviour)(object)component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		/// <summary>
		/// This object and every object below it, this one first.
		/// </summary>
		internal List<GameObject> Tree ()
		{
			List<GameObject> all = new List<GameObject> { this };
			foreach (Transform child in transform.children)
				all.AddRange (child.gameObject.Tree ());
			return all;
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return Tree ().SelectMany (o => o.GetComponents<T> ()).ToArray ();
		}

		public T GetComponentInChildren<T> ()
		{
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found [0] : default(T);
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.parent = parent;
			foreach (Component c in components) {
				if (c is Transform)
					continue;
				Component k = (Component)c.Copy ();
				k.gameObject = copy;
				copy.components.Add (k);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone (copy.transform);
			return copy;
		}

		/// <summary>
		/// Calls the named method, public or not, on every script of this object.
		/// </summary>
		public void SendMessage (string method, object value = null)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ())
				script.Call (method, value);
		}

		public void BroadcastMessage (string method)
		{
			foreach (GameObject o in Tree ())
				o.SendMessage (method);
		}

		internal T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T t)
					found.Add (t);
			return found.ToArray ();
		}

		public static GameObject Find (string name)
		{
			return Scene.objects.Find (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Scene.objects.Find (o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool destroyed { get { return gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer> (); } }

		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public void Rotate (float x, float y, float z)
		{
			rotation = rotation * Quaternion.Euler (x, y, z);
		}

		public void Translate (Vector3 move, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? rotation * move : move);
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)System.Math.Sqrt (d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler (-(float)System.Math.Atan2 (d.y, flat) * Mathf.Rad2Deg,
			                             (float)System.Math.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string method, float seconds)
		{
			Scene.Later (Scene.invokes, this, method, seconds);
		}

		public void CancelInvoke (string method)
		{
			Scene.invokes.RemoveAll (p => p.obj == this && p.method == method);
		}

		/// <summary>
		/// Calls a method of the script by name; an exception in it is written out, as the engine does.
		/// </summary>
		internal void Call (string method, object value = null)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				System.Console.WriteLine (e.InnerException);
			}
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>
		/// The position in viewport units times the screen size, plus pixelInset.
		/// </summary>
		public Rect GetScreenRect ()
		{
			return new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y,
			                 pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Camera : Behaviour
	{
	}

	public class Renderer : Behaviour
	{
	}

	/// <summary>
	/// A box of this size around its object's position; overlapping boxes are triggers.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>
	/// Writes a line for each sound it plays, and nothing while AudioListener.pause is set.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip sound)
		{
			if (!AudioListener.pause)
				System.Console.WriteLine ("sound: " + name + " plays " + (sound ? sound.name : "nothing"));
		}
	}
}
