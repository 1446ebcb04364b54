// Stand-in for the Unity engine's player loop: lifecycle messages, coroutines, deferred destruction and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object target, float at)> destroyQueue = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static List<Component> loading;

		internal static IEnumerable<GameObject> Live { get { return objects.Where(o => !o.destroyed).ToList(); } }

		internal static IEnumerable<T> Components<T>() { return Live.SelectMany(o => o.components).Where(c => !c.destroyed).OfType<T>().ToList(); }

		static IEnumerable<Behaviour> Running { get { return Components<Behaviour>().Where(b => b.isActiveAndEnabled && b.awoken); } }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Clear()
		{
			objects.Clear();
			destroyQueue.Clear();
			loading = null;
		}

		internal static List<Object> FindActive(Type type)
		{
			if (type == typeof(GameObject))
				return Live.Where(o => o.activeInHierarchy).Cast<Object>().ToList();
			return Live.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).Cast<Object>().ToList();
		}

		// Calls a message on a component; returns whether it had one. Exceptions are logged, as Unity does.
		internal static bool Call(Component target, string name, object arg, bool withArg)
		{
			MethodInfo method = Method(target.GetType(), name);
			if (method == null)
				return false;
			ParameterInfo[] parameters = method.GetParameters();
			try
			{
				object result = method.Invoke(target, parameters.Length == 0 ? null : new[] { withArg ? arg : null });
				// Any message that returns an IEnumerator is started as a coroutine here, Awake
				// and Update included, unlike Unity, where Awake and Update cannot run as
				// coroutines.
				if (result is IEnumerator routine && target is MonoBehaviour behaviour && behaviour.gameObject.activeInHierarchy)
					behaviour.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod)
						.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				methods[(type, name)] = found;
			}
			return found;
		}

		static void Message(Behaviour b, string name, object arg = null) { Call(b, name, arg, arg != null); }

		// What Unity's serializer gives a new script: its serialized lists, arrays, strings and plain [Serializable] classes are never null.
		internal static void FillSerialized(Component c)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
				{
					Type type = field.FieldType;
					if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField))) || field.GetValue(c) != null || field.IsInitOnly)
						continue;
					if (type == typeof(string))
						field.SetValue(c, "");
					else if (type.IsArray)
						field.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
					else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
						field.SetValue(c, Activator.CreateInstance(type));
					else if (type.IsClass && type.IsSerializable && type.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
						field.SetValue(c, Activator.CreateInstance(type));
				}
		}

		// Lifecycle: Awake once when first active, OnEnable/OnDisable as the behaviour becomes running or stops.
		internal static void Added(Component component)
		{
			if (component is MonoBehaviour)
				FillSerialized(component);
			if (loading != null)
				loading.Add(component);
			else if (component is Behaviour b && b.gameObject.activeInHierarchy)
				Wake(b);
		}

		static void Wake(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Message(b, "Awake");
			}
			if (b.enabled && !b.onEnableSent && b.isActiveAndEnabled && !b.destroyed)
			{
				b.onEnableSent = true;
				Message(b, "OnEnable");
			}
		}

		static void Sleep(Behaviour b)
		{
			if (b.onEnableSent)
			{
				b.onEnableSent = false;
				Message(b, "OnDisable");
			}
		}

		internal static void WakeLoaded(List<Component> components)
		{
			foreach (Behaviour b in components.OfType<Behaviour>())
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					Wake(b);
		}

		internal static List<Behaviour> ActiveBehaviours(GameObject go)
		{
			return go.activeInHierarchy ? go.GetComponentsInChildren<Behaviour>(true).Where(b => b.gameObject.activeInHierarchy).ToList() : new List<Behaviour>();
		}

		internal static void ActivationChanged(GameObject go, List<Behaviour> before)
		{
			if (loading != null)
				return;
			foreach (Behaviour b in before.Where(b => !b.gameObject.activeInHierarchy))
			{
				Sleep(b);
				if (b is MonoBehaviour mb)
					mb.StopAllCoroutines();
			}
			foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true).Where(b => b.gameObject.activeInHierarchy))
				Wake(b);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (loading != null || b.gameObject == null || !b.gameObject.activeInHierarchy)
				return;
			if (b.enabled)
				Wake(b);
			else
				Sleep(b);
		}

		// Destruction: at the end of the frame, or after the delay.
		internal static void ScheduleDestroy(Object target, float delay) { destroyQueue.Add((target, Time.time + delay)); }

		internal static void FlushDestroys()
		{
			List<(Object target, float at)> due = destroyQueue.Where(d => d.at <= Time.time).ToList();
			destroyQueue.RemoveAll(d => d.at <= Time.time);
			foreach ((Object target, float at) in due)
				DestroyNow(target);
		}

		internal static void DestroyNow(Object target)
		{
			if (target is null || target.destroyed)
				return;
			if (target is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList())
					DestroyComponent(c);
				go.destroyed = true;
				go.transform.parentT?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (target is Transform t)
				DestroyNow(t.gameObject);
			else if (target is Component c)
			{
				DestroyComponent(c);
				c.gameObject?.components.Remove(c);
			}
			else
				target.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b)
			{
				Sleep(b);
				if (b.awoken)
					Message(b, "OnDestroy");
				if (b is MonoBehaviour mb)
					mb.StopAllCoroutines();
			}
			c.destroyed = true;
		}

		// Frame parts.
		internal static void StartPending()
		{
			foreach (Behaviour b in Running.Where(b => !b.started).ToList())
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					Message(b, "Start");
				}
		}

		internal static void Broadcast(string message, object arg = null)
		{
			foreach (Behaviour b in Running.ToList())
				if (b.isActiveAndEnabled && b.started)
					Message(b, message, arg);
		}

		internal static void BroadcastAll(string message, object arg)
		{
			foreach (Behaviour b in Components<Behaviour>().Where(b => b.gameObject.activeInHierarchy && b.awoken).ToList())
				Message(b, message, arg);
		}

		internal static void RunCoroutines(Func<object, bool> ready)
		{
			foreach (MonoBehaviour mb in Components<MonoBehaviour>())
			{
				mb.coroutines.RemoveAll(c => c.done);
				foreach (Coroutine c in mb.coroutines.ToList())
					if (!c.done && ready(c.waitingOn) && (!(c.waitingOn is WaitForSeconds) || Time.time >= c.resumeAt) && mb.gameObject.activeInHierarchy)
						Advance(c);
			}
		}

		internal static bool Waiting(object on) { return on is Coroutine inner && !inner.done; }

		internal static void Advance(Coroutine c)
		{
			if (c.done || Waiting(c.waitingOn))
				return;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + c.owner.GetType().Name + "\n" + e.StackTrace);
				return;
			}
			c.waitingOn = c.routine.Current;
			if (c.waitingOn is WaitForSeconds wait)
				c.resumeAt = Time.time + wait.seconds;
		}

		// Instantiate: clones a GameObject with its children and components, re-pointing references inside the clone.
		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> created = new List<Component>();
			GameObject copy = CloneTree(source, map, created);
			copy.name = source.name + "(Clone)";
			if (parent != null)
				copy.transform.SetParent(parent, false);
			if (position.HasValue)
				copy.transform.position = position.Value;
			if (rotation.HasValue)
				copy.transform.rotation = rotation.Value;
			foreach (Component c in created)
				Repoint(c, map);
			if (loading != null)
				loading.AddRange(created);
			else
				WakeLoaded(created);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component> created)
		{
			Transform transform = (Transform)Activator.CreateInstance(source.transform.GetType(), true);
			GameObject copy = new GameObject(source.name, transform, false);
			transform.CopyLocal(source.transform);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			map[source.transform] = transform;
			foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				Component clone = (Component)c.ShallowCopy();
				if (clone is Behaviour b)
					b.awoken = b.started = b.onEnableSent = false;
				if (clone is MonoBehaviour mb)
					typeof(MonoBehaviour).GetField("coroutines", AnyInstance).SetValue(mb, new List<Coroutine>());
				copy.Attach(clone);
				map[c] = clone;
				created.Add(clone);
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map, created);
				childCopy.transform.parentT = transform;
				transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Remaps every instance field declared below Component, whether or not Unity would
		/// serialize it, and sets each delegate field to null. Objects of plain [Serializable]
		/// classes held in fields are left as they are, so references inside them are not remapped.
		/// Unity's Instantiate carries over only serialized data and gives the clone its own copies
		/// of such objects, with references into the cloned hierarchy remapped.
		/// </summary>
		static void Repoint(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
						field.SetValue(c, mapped);
					else if (value is Delegate)
						field.SetValue(c, null);
					else if (value is Array array && !(value is string))
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me))
								copy.SetValue(me, i);
						field.SetValue(c, copy);
					}
					else if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						IList copy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object e in list)
							copy.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
						field.SetValue(c, copy);
					}
				}
		}
	}
}
