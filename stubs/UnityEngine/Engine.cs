// Stand-in for the Unity engine's player loop: the host builds the scene, calls Load once and Frame for
// each frame. It calls the scripts' Awake, OnEnable, OnDisable, Start and Update in the engine's order,
// moves rigid bodies, plays audio out and runs coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 1.0f / 60;
		public static bool bLive, bQuit;
		/// <summary>
		/// What the engine's console would show: script errors, messages without receiver, opened addresses.
		/// </summary>
		public static List<string> log = new List<string>();
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int iFrame, iTick;
		static Dictionary<FieldInfo, object> firstValues;

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>
		/// Starts afresh, as a new run of the game would: the scene is emptied and every static of the
		/// game and of these stand-ins goes back to the value it had before the first Reset.
		/// </summary>
		public static void Reset() {
			if (firstValues == null) {
				var values = new Dictionary<FieldInfo, object>();
				foreach (Type type in typeof(Engine).Assembly.GetTypes())
					if (!type.ContainsGenericParameters)
						foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!field.IsLiteral && !field.IsInitOnly && field.Name != nameof(firstValues))
								values[field] = Fresh(field.GetValue(null));
				firstValues = values;
			}
			foreach (KeyValuePair<FieldInfo, object> pair in firstValues)
				pair.Key.SetValue(null, Fresh(pair.Value));
		}

		/// <summary>
		/// A copy that the game can change without changing the first value: arrays are copied, and
		/// collections (all empty at first) made anew.
		/// </summary>
		static object Fresh(object value) {
			if (value is Array array)
				return array.Clone();
			if (value == null || value is string || value is Delegate || value.GetType().IsValueType)
				return value;
			ConstructorInfo constructor = value.GetType().GetConstructor(Type.EmptyTypes);
			return constructor != null ? constructor.Invoke(null) : value;
		}

		/// <summary>
		/// The scene is built: from now on the scripts are called, starting with the active ones' OnEnable.
		/// </summary>
		public static void Load() {
			bLive = true;
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components.ToArray())
						if (component is Behaviour behaviour && behaviour.enabled)
							Enable(behaviour);
		}

		public static void Frame() {
			iFrame++;
			iTick++;
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			List<Behaviour> running = new List<Behaviour>();
			foreach (GameObject gameObject in objects.ToArray()) {
				if (!gameObject.activeInHierarchy)
					continue;
				Rigidbody body = gameObject.GetComponent<Rigidbody>();
				if (body != null)
					gameObject.transform.position += body.velocity * Time.deltaTime;
				foreach (Component component in gameObject.components) {
					if (component is AudioSource audio && audio.bPlaying && !audio.loop) {
						audio.fTime += Time.unscaledDeltaTime;
						if (audio.clip == null || audio.fTime >= audio.clip.length)
							audio.bPlaying = false;
					}
					if (component is Behaviour behaviour && behaviour.enabled)
						running.Add(behaviour);
				}
			}
			foreach (Behaviour behaviour in running)
				if (!behaviour.bStarted && behaviour.isActiveAndEnabled && !behaviour.bDestroyed) {
					behaviour.bStarted = true;
					Invoke(behaviour, "Start");
				}
			foreach (Behaviour behaviour in running)
				if (behaviour.bStarted && behaviour.isActiveAndEnabled && !behaviour.bDestroyed)
					Invoke(behaviour, "Update");
			iTick++;
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutine.bDone || coroutine.iFrame >= iFrame || coroutine.current is WaitForEndOfFrame)
					continue;
				if (coroutine.current is WaitForSeconds) {
					coroutine.fWait -= Time.deltaTime;
					if (coroutine.fWait > 0)
						continue;
				}
				Step(coroutine);
			}
			iTick++;
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (!coroutine.bDone && coroutine.current is WaitForEndOfFrame && coroutine.iTick < iTick)
					Step(coroutine);
			coroutines.RemoveAll(c => c.bDone);
		}

		/// <summary>
		/// A key held for one frame and released in the next.
		/// </summary>
		public static void PressKey(KeyCode key) {
			Input.held.Add(key);
			Frame();
			Input.held.Remove(key);
			Input.released.Add(key);
			Frame();
			Input.released.Clear();
		}

		public static void Log(string message) { log.Add(message); }

		internal static void Remove(GameObject gameObject) {
			objects.Remove(gameObject);
			gameObject.bDestroyed = true;
			foreach (Transform child in gameObject.transform.children.ToArray())
				Remove(child.gameObject);
		}

		/// <summary>
		/// The object has just become active (or inactive) in the hierarchy: its scripts and those of
		/// its active children are enabled (or disabled).
		/// </summary>
		internal static void Activate(GameObject gameObject, bool bActive) {
			foreach (Component component in gameObject.components.ToArray())
				if (component is Behaviour behaviour && behaviour.enabled) {
					if (bActive)
						Enable(behaviour);
					else
						Disable(behaviour);
				}
			foreach (Transform child in gameObject.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Activate(child.gameObject, bActive);
		}

		internal static void Enable(Behaviour behaviour) {
			if (!behaviour.bAwoken) {
				behaviour.bAwoken = true;
				Invoke(behaviour, "Awake");
			}
			Invoke(behaviour, "OnEnable");
		}

		internal static void Disable(Behaviour behaviour) {
			Invoke(behaviour, "OnDisable");
			if (!behaviour.gameObject.activeInHierarchy || behaviour.bDestroyed)
				foreach (Coroutine coroutine in coroutines)
					if (coroutine.owner == behaviour)
						coroutine.bDone = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			var coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine) {
			try {
				if (!coroutine.routine.MoveNext()) {
					coroutine.bDone = true;
					return;
				}
			} catch (Exception e) {
				coroutine.bDone = true;
				Log(e.GetType().Name + ": " + e.Message + " (in " + coroutine.owner.GetType().Name + ")");
				return;
			}
			coroutine.current = coroutine.routine.Current;
			coroutine.iFrame = iFrame;
			coroutine.iTick = iTick;
			if (coroutine.current is WaitForSeconds wait)
				coroutine.fWait = wait.seconds;
		}

		static void Invoke(Behaviour behaviour, string methodName) {
			MethodInfo method = FindMethod(behaviour.GetType(), methodName);
			if (method != null && method.GetParameters().Length == 0)
				Call(behaviour, method, null);
		}

		internal static MethodInfo FindMethod(Type type, string methodName) {
			if (methods.TryGetValue((type, methodName), out MethodInfo found))
				return found;
			for (Type step = type; found == null && step != null && step != typeof(MonoBehaviour); step = step.BaseType)
				foreach (MethodInfo method in step.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == methodName && method.GetParameters().Length <= 1) {
						found = method;
						break;
					}
			methods[(type, methodName)] = found;
			return found;
		}

		/// <summary>
		/// Calls a script; what it throws is logged as the engine does, and the game goes on.
		/// </summary>
		internal static object Call(Component target, MethodInfo method, object[] args) {
			try {
				return method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				Log(inner.GetType().Name + ": " + inner.Message + " (in " + target.GetType().Name + "." + method.Name + ")");
				return null;
			}
		}
	}
}
