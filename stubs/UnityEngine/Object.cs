// Stand-in for the Unity engine's Object (Unity can't run here): a name, copying a whole hierarchy and destroying.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool bDestroyed;

		public static implicit operator bool(Object obj) { return obj != null && !obj.bDestroyed; }

		/// <summary>
		/// Copies a GameObject with its children and components, names the copy "name(Clone)" and points
		/// the copy's references into its own hierarchy at the copy's parts.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree((GameObject)(Object)original, null, map);
			copy.name += "(Clone)";
			foreach (Object part in map.Values)
				if (part is Component component)
					Remap(component, map);
			// The rotation argument is ignored here, while Unity gives the copy that rotation.
			copy.transform.position = position;
			if (Engine.bLive && copy.activeInHierarchy)
				Engine.Activate(copy, true);
			return (T)(Object)copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.bActive = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component component in source.components) {
				if (component is Transform)
					continue;
				// MemberwiseClone copies every field, private ones included, and shares lists with
				// the original, while Unity copies only serialized fields and copies those
				// separately.
				var clone = (Component)component.MemberwiseClone();
				if (clone is Behaviour behaviour)
					behaviour.bStarted = behaviour.bAwoken = false;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap(Component component, Dictionary<Object, Object> map) {
			for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(component);
					if (value is Object reference && map.TryGetValue(reference, out Object mapped))
						field.SetValue(component, mapped);
					else if (value is Object[] references) {
						var copies = (Object[])references.Clone();
						for (int i = 0; i < copies.Length; i++)
							if (copies[i] != null && map.TryGetValue(copies[i], out mapped))
								copies[i] = mapped;
						field.SetValue(component, copies);
					}
				}
			}
		}

		/// <summary>
		/// Destruction takes effect at once here, while Unity delays it until after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) {
				bool bWasActive = gameObject.activeInHierarchy;
				obj.bDestroyed = true;
				if (Engine.bLive && bWasActive)
					Engine.Activate(gameObject, false);
				gameObject.transform.parent = null;
				Engine.Remove(gameObject);
			} else if (obj is Component component) {
				bool bWasEnabled = component is Behaviour behaviour && behaviour.isActiveAndEnabled;
				obj.bDestroyed = true;
				if (Engine.bLive && bWasEnabled)
					Engine.Disable((Behaviour)component);
				component.gameObject.components.Remove(component);
			}
		}
	}
}
