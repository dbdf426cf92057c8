// Stand-in for the Unity engine, which can't be had here: only the members that the scripts and the
// example call. There is no renderer, so Gizmos write what they would draw; the host sends messages.
#pragma warning disable 660, 661
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Destroying a GameObject here only marks the GameObject itself, and its components and
		/// children stay alive, unlike Unity, which destroys them too.
		/// </summary>
		public static void DestroyImmediate(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}

		// A destroyed object equals null.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			return xNull || yNull ? xNull && yNull : (object)x == (object)y;
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.components.Add(new Transform { gameObject = this });
		}

		public Transform transform
		{
			get { return (Transform)this.components[0]; }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			this.components.Add(component);
			GameObject.Send(component, "Awake");
			return component;
		}

		/// <summary>
		/// A component without the method is skipped silently here, whereas Unity's SendMessage by
		/// default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in this.components.ToArray())
			{
				GameObject.Send(component, methodName);
			}
		}

		private static void Send(Component component, string methodName)
		{
			component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public override string name
		{
			get { return this.gameObject.name; }
		}

		public T GetComponent<T>() where T : Component
		{
			return this.gameObject.components.OfType<T>().FirstOrDefault();
		}

		// This object's components first, then each child's, in hierarchy order.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>(this.gameObject.components.OfType<T>());
			foreach (Transform child in this.transform.children)
			{
				list.AddRange(child.GetComponentsInChildren<T>());
			}
			return list.ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: moving a parent doesn't move its children here, unlike Unity.
		/// </summary>
		public Vector3 position;

		internal List<Transform> children = new List<Transform>();

		private Transform parentTransform;

		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Matrix4x4 localToWorldMatrix
		{
			get { return new Matrix4x4 { offset = this.position }; }
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(float d, Vector3 a)
		{
			return new Vector3(d * a.x, d * a.y, d * a.z);
		}

		/// <summary>
		/// Compares exactly, unlike Unity's Vector3 equality, which allows a tiny tolerance.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", this.x, this.y, this.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static readonly Color cyan = new Color { g = 1f, b = 1f, a = 1f };

		public static readonly Color magenta = new Color { r = 1f, b = 1f, a = 1f };

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", this.r, this.g, this.b, this.a);
		}
	}

	// Only a translation: the stand-in's transforms have no rotation or scale.
	public struct Matrix4x4
	{
		internal Vector3 offset;

		public static readonly Matrix4x4 identity = new Matrix4x4();
	}

	public static class Gizmos
	{
		public static Color color;

		public static Matrix4x4 matrix;

		public static void DrawCube(Vector3 center, Vector3 size)
		{
			Console.WriteLine("DrawCube " + Gizmos.color + " at " + (center + Gizmos.matrix.offset) + " size " + size);
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Console.WriteLine("DrawLine " + Gizmos.color + " from " + (from + Gizmos.matrix.offset) + " to " + (to + Gizmos.matrix.offset));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Mathf
	{
		/// <summary>
		/// Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which doesn't.
		/// </summary>
		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
