// Stand-in for the Unity engine's GameObject: components, tag, activation, lookups and messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool bActive = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return bActive; } }
		public bool activeInHierarchy {
			get { return bActive && !bDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (value == bActive)
				return;
			bool bWasActive = activeInHierarchy;
			bActive = value;
			if (Engine.bLive && bWasActive != activeInHierarchy)
				Engine.Activate(this, value);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			if (component is Behaviour behaviour && Engine.bLive && behaviour.isActiveAndEnabled)
				Engine.Enable(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Finds an active object by name, or by a path "a/b/c" of names that ends at the object.
		/// </summary>
		public static GameObject Find(string name) {
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject candidate in Engine.objects.ToArray()) {
				if (!candidate.activeInHierarchy)
					continue;
				Transform step = candidate.transform;
				int i = path.Length - 1;
				while (i >= 0 && step != null && step.gameObject.name == path[i]) {
					step = step.parent;
					i--;
				}
				if (i < 0)
					return candidate;
			}
			return null;
		}

		/// <summary>
		/// Any tag string is accepted here and an unknown one gives null, whereas Unity throws for
		/// a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject candidate in Engine.objects)
				if (candidate.tag == tag && candidate.activeInHierarchy)
					return candidate;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>
		/// Calls the method on every script of this object; a method without a parameter is called
		/// without the value, and one that returns IEnumerator runs as a coroutine.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			bool bReceived = false;
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component is MonoBehaviour ? Engine.FindMethod(component.GetType(), methodName) : null;
				if (method == null)
					continue;
				bReceived = true;
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = null;
				if (parameters.Length == 1)
					args = new[] { value == null || parameters[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, parameters[0].ParameterType) };
				if (Engine.Call(component, method, args) is System.Collections.IEnumerator routine)
					((MonoBehaviour)component).StartCoroutine(routine);
			}
			if (!bReceived)
				Engine.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}
}
