// Stand-in for the Unity engine: the 2D physics components, as holders of their values.
namespace UnityEngine {
	public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
	public enum ForceMode2D { Force = 0, Impulse = 1 }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity, gravityScale = 1, mass = 1;
		public RigidbodyType2D bodyType;
		public bool simulated = true;
		public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force) => angularVelocity += mode == ForceMode2D.Impulse ? torque / mass : torque / mass * Time.fixedDeltaTime;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
	}
	public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
	public class CapsuleCollider2D : Collider2D { public Vector2 size = new Vector2(0.5f, 1); }
	public class CircleCollider2D : Collider2D { public float radius = 0.5f; }

	public class Collision2D {
		public Collider2D collider { get; internal set; }
		public Collider2D otherCollider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public Rigidbody2D rigidbody => collider.GetComponent<Rigidbody2D>();
	}
}
