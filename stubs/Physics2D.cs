// Stand-in for the Unity engine: plain 2D physics. Bodies move by their velocity and gravity;
// colliders are axis-aligned boxes; a dynamic body is stopped by non-trigger colliders (pushed out
// of one that it sinks into by a hair, passing through one that it starts deep inside), and one
// resting on a solid is slowed by the friction of the two (Unity's 0.4 without a material); the
// trigger and collision messages go to the scripts on both objects (and on a body's object for
// its child colliders) when boxes start, go on and stop overlapping or touching.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
	public enum ForceMode2D { Force = 0, Impulse = 1 }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity, gravityScale = 1, mass = 1;
		public RigidbodyType2D bodyType;
		public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.deltaTime;
		public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force) => angularVelocity += mode == ForceMode2D.Impulse ? torque / mass : torque / mass * Time.deltaTime;
	}

	public class PhysicsMaterial2D : Object {
		public float friction = 0.4f;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
		internal float Friction => sharedMaterial == null ? 0.4f : sharedMaterial.friction;
		public Vector2 offset;
		internal virtual Vector2 Size => Vector2.zero;
		internal Rigidbody2D attachedRigidbody => gameObject.GetComponentInParent<Rigidbody2D>();
		internal (Vector2 min, Vector2 max) Box() {
			Vector3 s = transform.lossyScale, p = transform.position;
			Vector2 c = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
			Vector2 h = new Vector2(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y)) / 2;
			return (c - h, c + h);
		}
	}
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Size => size;
	}
	public class CapsuleCollider2D : Collider2D {
		public Vector2 size = new Vector2(0.5f, 1);
		internal override Vector2 Size => size;
	}
	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override Vector2 Size => new Vector2(radius * 2, radius * 2);
	}

	public class Collision2D {
		public Collider2D collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);
		const float Contact = 0.01f, Slop = 0.05f;
		static Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();

		internal static void Reset() => touching.Clear();

		internal static void Step() {
			List<Collider2D> cols = new List<Collider2D>();
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (GameObject go in Host.Live()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					// UI レイヤーのものは当たらない(このゲームの衝突設定の代わり)
					if (c is Collider2D col && col.enabled && go.layer != 5) cols.Add(col);
					else if (c is Rigidbody2D rb) bodies.Add(rb);
				}
			}
			float dt = Time.deltaTime;
			// Unlike Unity, angularVelocity is never applied here, so no body turns by it.
			foreach (Rigidbody2D rb in bodies) {
				if (rb.bodyType == RigidbodyType2D.Static) continue;
				if (rb.bodyType == RigidbodyType2D.Dynamic) rb.velocity += gravity * rb.gravityScale * dt;
				Move(rb, 0, rb.velocity.x * dt, cols);
				float friction = Move(rb, 1, rb.velocity.y * dt, cols);
				float vx = rb.velocity.x, slow = friction * -gravity.y * rb.gravityScale * dt;
				if (friction > 0) rb.velocity = new Vector2(Math.Sign(vx) * Math.Max(0, Math.Abs(vx) - slow), rb.velocity.y);
			}
			Contacts(cols);
		}

		// 一軸ずつ動かし、動的な物体は固い箱に入り込んだら接する所で止める。下の固い箱に乗ったらその摩擦を返す
		static float Move(Rigidbody2D rb, int axis, float d, List<Collider2D> cols) {
			float friction = 0;
			if (d == 0) return friction;
			Transform t = rb.transform;
			List<Collider2D> own = new List<Collider2D>(), before = new List<Collider2D>();
			if (rb.bodyType == RigidbodyType2D.Dynamic)
				foreach (Collider2D c in cols) {
					if (c.attachedRigidbody == rb) { if (!c.isTrigger) own.Add(c); }
					else if (!c.isTrigger) before.Add(c);
				}
			List<Collider2D> solid = new List<Collider2D>();
			// 深く入り込んでいる箱は止めない(Slop までの重なりは押し出す)
			foreach (Collider2D c in before) if (!Overlaps(own, c, -Slop)) solid.Add(c);
			t.position += axis == 0 ? new Vector3(d, 0, 0) : new Vector3(0, d, 0);
			float dist = Math.Abs(d);
			foreach (Collider2D o in own)
				foreach (Collider2D c in solid) {
					var (a0, a1) = o.Box();
					var (b0, b1) = c.Box();
					if (Gap(a0, a1, b0, b1, 1 - axis) > -Slop || Gap(a0, a1, b0, b1, axis) >= 0) continue;
					float back = d > 0 ? Get(b0, axis) - Get(a1, axis) : Get(b1, axis) - Get(a0, axis);
					if (Math.Abs(back) > dist + Slop) continue;		// 入り込んだのはこの動きでではない
					t.position += axis == 0 ? new Vector3(back, 0, 0) : new Vector3(0, back, 0);
					rb.velocity = axis == 0 ? new Vector2(0, rb.velocity.y) : new Vector2(rb.velocity.x, 0);
					if (axis == 1 && d < 0) friction = (float)Math.Sqrt(o.Friction * c.Friction);
					d = 0;
				}
			return friction;
		}

		static float Get(Vector2 v, int axis) => axis == 0 ? v.x : v.y;
		// 負なら重なり、0 なら接している
		static float Gap(Vector2 a0, Vector2 a1, Vector2 b0, Vector2 b1, int axis) =>
			Math.Max(Get(a0, axis), Get(b0, axis)) - Math.Min(Get(a1, axis), Get(b1, axis));
		static bool Overlaps(List<Collider2D> own, Collider2D c, float margin) {
			foreach (Collider2D o in own) if (Touch(o, c, margin)) return true;
			return false;
		}
		static bool Touch(Collider2D a, Collider2D b, float margin) {
			var (a0, a1) = a.Box();
			var (b0, b1) = b.Box();
			float gx = Gap(a0, a1, b0, b1, 0), gy = Gap(a0, a1, b0, b1, 1);
			return gx < margin && gy < margin && (gx < -margin || gy < -margin || margin == 0);
		}

		static void Contacts(List<Collider2D> cols) {
			Dictionary<(Collider2D, Collider2D), bool> now = new Dictionary<(Collider2D, Collider2D), bool>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider2D a = cols[i], b = cols[j];
					Rigidbody2D ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
					// Unity by default gives a kinematic body no collision messages against static
					// colliders or other kinematic bodies. This stub sends them for any pair that
					// has a body, other than two colliders of one body.
					if ((ra == null && rbb == null) || ra == rbb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (Touch(a, b, trigger ? 0 : Contact)) now[(a, b)] = trigger;
				}
			foreach (var p in now) {
				bool was = touching.ContainsKey(p.Key);
				if (p.Value) Send(p.Key, was ? "OnTriggerStay2D" : "OnTriggerEnter2D", true);
				else if (!was) Send(p.Key, "OnCollisionEnter2D", false);
				else Send(p.Key, "OnCollisionStay2D", false);
			}
			foreach (var p in touching)
				if (!now.ContainsKey(p.Key)) Send(p.Key, p.Value ? "OnTriggerExit2D" : "OnCollisionExit2D", p.Value);
			touching = now;
		}

		static void Send((Collider2D a, Collider2D b) pair, string message, bool trigger) {
			Deliver(pair.a, pair.b, message, trigger);
			Deliver(pair.b, pair.a, message, trigger);
		}
		static void Deliver(Collider2D self, Collider2D other, string message, bool trigger) {
			if (Object.IsNull(self) || Object.IsNull(other)) return;
			object arg = trigger ? other : new Collision2D { collider = other };
			Host.SendAll(self.gameObject, message, arg);
			Rigidbody2D rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Host.SendAll(rb.gameObject, message, arg);
		}
	}
}
