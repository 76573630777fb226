// Stand-in for the Unity engine (not the engine itself): objects, components and scripts, with
// only the members that the game's scripts and the console player call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// As in Unity, a destroyed object equals null and tests false.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static implicit operator bool(Object o) { return Alive(o); }

		public static bool operator ==(Object a, Object b)
		{
			return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !Alive(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// The object goes at the end of the frame in which t seconds of game time have passed.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.clock + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.scripts.Add(c as MonoBehaviour);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Calls the method, private or public, on each script of this object; false when none has it.
		/// </summary>
		public bool SendMessage(string methodName, params object[] args)
		{
			bool found = false;
			foreach (MonoBehaviour s in components.OfType<MonoBehaviour>().ToArray())
				found |= s.Call(methodName, args);
			return found;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// No parents: local and world values are the same. Angles are Euler angles from 0 to 360.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return position; } set { position = value; } }

		public Vector3 localEulerAngles { get { return rotation.eulerAngles; } }

		public void Rotate(float x, float y, float z)
		{
			Vector3 e = rotation.eulerAngles;
			rotation = Quaternion.Euler(e.x + x, e.y + y, e.z + z);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal bool isActiveAndEnabled { get { return this && enabled && gameObject.activeSelf; } }

		/// <summary>
		/// Runs the coroutine at once up to its first yield.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			Engine.Advance(r);
		}

		/// <summary>
		/// Stops only the coroutine running this same enumerator.
		/// </summary>
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Engine.Routine r in Engine.routines)
				if (r.body == routine) r.dead = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Engine.Routine r in Engine.routines)
				if (ReferenceEquals(r.owner, this)) r.dead = true;
		}

		/// <summary>
		/// Calls the method once time seconds of game time have passed; a coroutine here, so
		/// StopAllCoroutines cancels it too.
		/// </summary>
		public void Invoke(string methodName, float time) { StartCoroutine(Later(methodName, time)); }

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName, new object[0]);
		}

		public static void print(object message) { Debug.Log(message); }

		internal bool Call(string method, object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length)
				return false;
			try
			{
				m.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
			return true;
		}
	}
}
