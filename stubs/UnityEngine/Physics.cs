// Stand-in for the Unity engine (a host that is not rebuilt): transforms and a plain physics step.
// It detects no collisions: the host makes Collision and ContactPoint and sends the messages.
namespace UnityEngine
{
	public enum Space
	{
		Self
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		/// <summary>
		/// Keeps the world pose when set; the child then follows its parent's moves and turns.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var worldPosition = position;
				var worldRotation = rotation;
				parentTransform = value;
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 forward
		{
			get => TransformDirection(new Vector3(0, 0, 1));
			set => rotation = Quaternion.FromToRotation(new Vector3(0, 0, 1), value);
		}

		public Vector3 right
		{
			get => TransformDirection(new Vector3(1, 0, 0));
			set => rotation = Quaternion.FromToRotation(new Vector3(1, 0, 0), value);
		}

		/// <summary>
		/// Degrees about the object's own axes.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}

	public enum ForceMode
	{
		Force,
		VelocityChange
	}

	public class Rigidbody : Component
	{
		Vector3 force;
		Vector3 velocityChange;
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;
		public bool useGravity = true;
		public bool freezeRotation;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.VelocityChange)
			{
				velocityChange += force;
			}
			else
			{
				this.force += force;
			}
		}

		/// <summary>
		/// The physics step after FixedUpdate: a kinematic body stays put and drops its forces.
		/// </summary>
		internal void Step(float deltaTime)
		{
			if (!isKinematic)
			{
				velocity += velocityChange + force * (deltaTime / mass);
				if (useGravity)
				{
					velocity += new Vector3(0, -9.81f, 0) * deltaTime;
				}
				transform.position += velocity * deltaTime;
			}
			force = velocityChange = Vector3.zero;
		}
	}

	public class Collider : Component
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Collision
	{
		public Transform transform;
		public ContactPoint[] contacts;

		public Collision(Transform transform, params ContactPoint[] contacts)
		{
			this.transform = transform;
			this.contacts = contacts;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;

		public ContactPoint(Vector3 point)
		{
			this.point = point;
		}
	}
}
