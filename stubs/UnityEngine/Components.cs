// Stand-in for the engine's components: MonoBehaviour, Transform, RectTransform, Rigidbody, Collider, with the
// Collision a physics event hands on. There is no physics simulation: the host sets velocities and sends the events.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

		internal override bool Destroyed { get { return gameObject._destroyed; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		/// <summary>
		/// Calls the message by name, private too, when this behaviour has it.
		/// </summary>
		internal void Call(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters().Length == args.Length)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component
	{
		Vector3 _eulerAngles;

		public Vector3 position;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// Each angle is kept in [0, 360).
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return _eulerAngles; }
			set { _eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		/// <summary>
		/// The quaternion of the angles taken in (-180, 180], turned about z, then x, then y.
		/// </summary>
		public Quaternion rotation
		{
			get
			{
				float cx = Half(_eulerAngles.x, Math.Cos), sx = Half(_eulerAngles.x, Math.Sin);
				float cy = Half(_eulerAngles.y, Math.Cos), sy = Half(_eulerAngles.y, Math.Sin);
				float cz = Half(_eulerAngles.z, Math.Cos), sz = Half(_eulerAngles.z, Math.Sin);
				return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz,
					cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
			}
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}

		static float Half(float angle, Func<double, double> trigonometric)
		{
			return (float)trigonometric((angle > 180f ? angle - 360f : angle) * Math.PI / 360.0);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = new Vector3(_eulerAngles.x + xAngle, _eulerAngles.y + yAngle, _eulerAngles.z + zAngle);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		/// <summary>
		/// Moves along the world axes.
		/// </summary>
		public void Translate(float x, float y, float z)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		public Vector3 velocity;

		/// <summary>
		/// One physics step (0.02 s) of a 1 kg body; a kinematic body ignores it.
		/// </summary>
		public void AddForce(float x, float y, float z)
		{
			if (!isKinematic)
				velocity = new Vector3(velocity.x + x * 0.02f, velocity.y + y * 0.02f, velocity.z + z * 0.02f);
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
	}

	public class Sprite : Object
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
