// Stand-in for the Unity engine: bodies, colliders, contacts, layers and joints. Nothing is
// simulated beyond what a body's own fields say; the host tells which colliders touch.
namespace UnityEngine {

	public class Rigidbody : Component {
		[System.NonSerialized]
		Vector3 spin;
		float maxSpin = 7f;
		Vector3? tensor;

		[System.NonSerialized]
		public Vector3 velocity;
		public float mass = 1f;
		public Vector3 centerOfMass;
		public float maxDepenetrationVelocity = 1e10f;
		public bool isKinematic;

		public Vector3 angularVelocity {
			get { return spin; }
			set { spin = value.magnitude > maxSpin ? value.normalized * maxSpin : value; }
		}
		public float maxAngularVelocity {
			get { return maxSpin; }
			set {
				maxSpin = value;
				angularVelocity = spin;
			}
		}
		// Until set, the tensor of a solid ball of 0.5 m radius with the body's mass.
		public Vector3 inertiaTensor {
			get { return tensor ?? Vector3.one * (0.1f * mass); }
			set { tensor = value; }
		}
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>Changes the spin by torque / mass over one fixed step.</summary>
		public void AddTorque(Vector3 torque) { angularVelocity = spin + torque / mass * Time.fixedDeltaTime; }
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
	}

	public class SphereCollider : Collider {
	}

	public class MeshCollider : Collider {
	}

	public class PhysicMaterial : Object {
		public float dynamicFriction = 0.6f;
	}

	public struct ContactPoint {
		public Collider thisCollider { get; private set; }
		public Vector3 point { get; private set; }
		public Vector3 normal { get; private set; }
		internal ContactPoint(Collider self, Vector3 point, Vector3 normal) {
			thisCollider = self;
			this.point = point;
			this.normal = normal;
		}
	}

	public class Collision {
		public Collider collider { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
		public ContactPoint[] contacts { get; private set; }
		internal Collision(Collider other, Vector3 relativeVelocity, params ContactPoint[] contacts) {
			collider = other;
			this.relativeVelocity = relativeVelocity;
			this.contacts = contacts;
		}
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public enum JointDriveMode { None, Position, Velocity, PositionAndVelocity }

	public struct JointDrive {
		public JointDriveMode mode;
		public float positionSpring;
		public float positionDamper;
		public float maximumForce;
	}

	public class ConfigurableJoint : Component {
		public JointDrive angularXDrive;
		public JointDrive yDrive;
		public Vector3 targetVelocity;
	}

	public struct JointMotor {
		public float targetVelocity;
	}

	public class HingeJoint : Component {
		public JointMotor motor;
	}
}
