// Stand-in for the Unity engine: objects, their components and hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed or missing object is false and equals null, as in Unity.
		public static implicit operator bool (Object o) => !(o is null) && !o.destroyed;
		public static bool operator == (Object a, Object b) { bool an = !a, bn = !b; return an || bn ? an && bn : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => base.Equals (o);
		public override int GetHashCode () => base.GetHashCode ();

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject c = GameObject.Clone (original as GameObject ?? ((Component)original).gameObject, null);
			c.name += "(Clone)";
			c.transform.position = position;
			c.transform.rotation = rotation;
			// Any other component as original gives the new GameObject here; Unity returns the
			// clone's component of the same type.
			return original is Transform ? c.transform : c;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object o) => Engine.destroys.Add (o);
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string can be set in this stub; Unity throws when the tag is not defined in the tag
		/// manager.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Animation animation => GetComponent<Animation> ();
		public T GetComponent<T> () where T : Component => (T)components.Find (c => c is T);
		public T AddComponent<T> () where T : Component, new () { T c = new T { gameObject = this }; components.Add (c); return c; }

		public void SetActiveRecursively (bool state)
		{
			active = state;
			foreach (Transform c in transform.children)
				c.gameObject.SetActiveRecursively (state);
		}

		public void SendMessage (string method) => Send (method, new object[0], true);
		public void SendMessage (string method, object value) => Send (method, new [] { value }, true);

		internal void Send (string method, object[] args, bool requireReceiver)
		{
			bool found = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				found |= Engine.Call (b, method, args);
			if (!found && requireReceiver)
				Engine.Print ("error: SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find (string name) => Engine.objects.Find (g => g.name == name && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.FindAll (g => g.tag == tag && g.activeInHierarchy).ToArray ();

		// A copy with the same components, their public fields copied as Unity copies serialized fields.
		internal static GameObject Clone (GameObject g, Transform parent)
		{
			GameObject c = new GameObject (g.name) { tag = g.tag, active = g.active };
			Transform t = c.transform, s = g.transform;
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			t.SetParent (parent);
			foreach (Component k in g.components) {
				Component n = k is MonoBehaviour ? (Component)Activator.CreateInstance (k.GetType ()) : k.Copy ();
				// Only public fields are copied, references as they are; Unity also copies
				// [SerializeField] private fields and points references into the copied hierarchy
				// at the new copies.
				if (k is MonoBehaviour)
					foreach (FieldInfo f in k.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
						f.SetValue (n, f.GetValue (k));
				n.gameObject = c;
				c.components.Add (n);
			}
			foreach (Transform child in s.children)
				Clone (child.gameObject, t);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public bool enabled = true;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public AudioSource audio => GetComponent<AudioSource> ();
		public GUITexture guiTexture => GetComponent<GUITexture> ();
		public Animation animation => GetComponent<Animation> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Renderer renderer => GetComponent<Renderer> ();
		internal Component Copy () => (Component)MemberwiseClone ();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent (value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent (Transform p)
		{
			parentTransform?.children.Remove (this);
			parentTransform = p;
			p?.children.Add (this);
		}

		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];
		public Transform FindChild (string name) => children.Find (c => c.name == name);

		public Vector3 position {
			get => parent == null ? localPosition : parent.TransformPoint (localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint (value);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 localEulerAngles => localRotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 l = localPosition + localRotation * Vector3.Scale (localScale, p);
			return parent == null ? l : parent.TransformPoint (l);
		}

		Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 l = Quaternion.Inverse (localRotation) * ((parent == null ? p : parent.InverseTransformPoint (p)) - localPosition);
			return new Vector3 (l.x / localScale.x, l.y / localScale.y, l.z / localScale.z);
		}

		public void LookAt (Transform target) => LookAt (target.position);

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f)
				rotation = Quaternion.LookRotation (d);
		}

		public void Rotate (Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler (eulerAngles);
	}

	public class Renderer : Component
	{
		// The box of a unit mesh scaled by the object.
		public Bounds bounds {
			get {
				// Only the object's own localScale counts and rotation is ignored; Unity's bounds
				// enclose the actual mesh in world space.
				Vector3 s = transform.localScale;
				return new Bounds (transform.position, new Vector3 (Math.Abs (s.x), Math.Abs (s.y), Math.Abs (s.z)));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	// Every collider is a sphere.
	public class Collider : Component
	{
		public Vector3 center;
		public float radius = 0.5f;
		public bool isTrigger;
		internal Vector3 worldCenter => transform.TransformPoint (center);
	}

	public class SphereCollider : Collider { }

	public class CharacterController : Collider
	{
		// Stops short of a solid collider that the move would run into.
		public void Move (Vector3 motion)
		{
			// The whole move is dropped when it would begin touching a solid collider; Unity's
			// controller moves as far as it can and slides along the surface.
			foreach (Collider c in Physics.Colliders ())
				if (c != this && !c.isTrigger && Physics.Overlaps (worldCenter + motion, radius, c) && !Physics.Overlaps (worldCenter, radius, c))
					return;
			transform.position += motion;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public static Camera main => GameObject.FindGameObjectsWithTag ("MainCamera").FirstOrDefault ()?.GetComponent<Camera> ();
	}

	public class AudioClip : Object { }

	// A sound is its clip's name, printed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play () => PlayOneShot (clip);
		public void PlayOneShot (AudioClip c)
		{
			if (enabled)
				Engine.Print ("sound: " + c?.name);
		}
	}

	public class AnimationClip : Object { }

	// An animation is its clip's name, printed; it plays until another one starts.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		string playing;
		public void Play () => Play (clip?.name);
		public void Play (string animation)
		{
			playing = animation;
			Engine.Print ("animation: " + name + " " + animation);
		}
		/// <summary>
		/// Switches at once, ignoring fadeLength; Unity blends from the playing clip over that
		/// time.
		/// </summary>
		public void CrossFade (string animation, float fadeLength) => Play (animation);
		/// <summary>
		/// Stays true after the clip would have ended; in Unity it turns false once a clip that
		/// does not loop finishes.
		/// </summary>
		public bool IsPlaying (string animation) => playing == animation;
	}

	// On the screen at the object's position (0 to 1 of the screen), moved by pixelInset.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest (Vector2 screenPosition) => GetScreenRect ().Contains (screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class Font : Object { }

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}
