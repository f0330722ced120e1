//Stand-in for the engine's objects, components and behaviours (Unity is not on this machine): only what the game and the start call
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		//A component's name is its object's
		public string name {
			get { return (object)owner == null ? objectName : owner.name; }
			set {
				if ((object)owner == null) {
					objectName = value;
				}
				else {
					owner.name = value;
				}
			}
		}

		GameObject owner {
			get { Component c = this as Component; return (object)c == null ? null : c.gameObject; }
		}

		//A destroyed object counts as null
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return o != null;
		}

		public static void Destroy (Object obj) {
			Destroy(obj, 0f);
		}

		public static void Destroy (Object obj, float t) {
			Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static Object Instantiate (Object original) {
			// Only a GameObject can be cloned here, because any other object fails the cast, while
			// Unity also takes a component and returns the copy of that component on a copy of its
			// object.
			return Engine.clone((GameObject)original);
		}

		/// <summary>
		/// Only a GameObject may be passed here, because the cast fails on anything else, while
		/// Unity also accepts a component and keeps that component's whole object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		//Active components of type T in the scene
		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (go.activeInHierarchy) {
					found.AddRange(go.getAll<T>());
				}
			}
			return found.ToArray();
		}
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T> () where T : ScriptableObject, new() {
			return new T();
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		internal bool prefab;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)attach(new Transform());
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) {
				foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>(true)) {
					Engine.stop(mb);
				}
			}
			if (!was && activeInHierarchy) {
				Engine.wake(this);
			}
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public T AddComponent<T> () where T : Component {
			return (T)addComponent(typeof(T));
		}

		internal Component addComponent (Type type) {
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (getComponent(require.type) == null) {
					addComponent(require.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type);
			//Null public fields of serializable classes are filled, as the serializer does
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				Type f = field.FieldType;
				if (field.GetValue(c) == null && f.IsClass && f.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(f) && f.GetConstructor(Type.EmptyTypes) != null) {
					field.SetValue(c, Activator.CreateInstance(f));
				}
			}
			attach(c);
			if (Engine.holdAwake == 0 && !prefab && activeInHierarchy) {
				Engine.awake(c);
			}
			return c;
		}

		internal Component attach (Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal Component getComponent (Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		internal List<T> getAll<T> () {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) {
					found.Add((T)(object)c);
				}
			}
			return found;
		}

		public T GetComponent<T> () where T : Component {
			return (T)getComponent(typeof(T));
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			return GetComponentsInChildren<T>(false);
		}

		internal T[] GetComponentsInChildren<T> (bool includeInactive) where T : Component {
			List<T> found = new List<T>();
			collect(this, found, includeInactive);
			return found.ToArray();
		}

		static void collect<T> (GameObject go, List<T> found, bool includeInactive) {
			if (!includeInactive && !go.active) {
				return;
			}
			found.AddRange(go.getAll<T>());
			for (int i = 0; i < go.transform.childCount; i++) {
				collect(go.transform.GetChild(i).gameObject, found, includeInactive);
			}
		}

		//The first active object of that name
		public static GameObject Find (string name) {
			// A name that contains slashes is compared as one whole name here, unlike Unity, which
			// reads it as a path down the hierarchy.
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public void SendMessage (string methodName) {
			SendMessage(methodName, null);
		}

		public void SendMessage (string methodName, object value) {
			bool received = false;
			foreach (MonoBehaviour mb in getAll<MonoBehaviour>()) {
				received |= Engine.call(mb, methodName, value);
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			return gameObject.GetComponentsInChildren<T>();
		}

		public bool CompareTag (string tag) {
			return gameObject.CompareTag(tag);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here, so setting it runs no OnEnable or OnDisable, as setting Unity's
		/// enabled property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			//Runs at once up to its first yield; a StopAllCoroutines in that part leaves it running
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			if (Engine.advance(r)) {
				Engine.routines.Add(r);
			}
			return new Coroutine();
		}

		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine((IEnumerator)Engine.method(GetType(), methodName, 0).Invoke(this, null));
		}

		public void StopCoroutine (IEnumerator routine) {
			Engine.routines.RemoveAll(r => r.owner == this && r.body == routine);
		}

		public void StopAllCoroutines () {
			Engine.routines.RemoveAll(r => r.owner == this && r.invoke == null);
		}

		public void Invoke (string methodName, float time) {
			Engine.routines.Add(new Engine.Routine { owner = this, invoke = methodName, wait = 1, until = Time.time + time, frame = Engine.frame });
		}

		public void CancelInvoke () {
			Engine.routines.RemoveAll(r => r.owner == this && r.invoke != null);
		}
	}

	public sealed class Coroutine {
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {
	}

	public class Transform : Component {
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4 { position = position, rotation = rotation }; } }

		public Matrix4x4 worldToLocalMatrix { get { return new Matrix4x4 { position = Quaternion.inverse(rotation) * -position, rotation = Quaternion.inverse(rotation) }; } }

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		public Vector3 TransformDirection (float x, float y, float z) {
			return TransformDirection(new Vector3(x, y, z));
		}

		//Turns about the local axes
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal Type type;

		public RequireComponent (Type requiredComponent) {
			type = requiredComponent;
		}
	}

	public sealed class ExecuteInEditMode : Attribute {
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}
