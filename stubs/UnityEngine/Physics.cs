//Stand-in for the engine's physics and navigation (Unity is not on this machine): spheres and axis-aligned boxes
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		internal virtual bool round { get { return false; } }
		internal virtual float reach { get { return 0f; } }		//a sphere's radius
		internal virtual Vector3 half { get { return Vector3.zero; } }		//a box's half size
		internal virtual Vector3 centre { get { return transform.position; } }
		internal Vector3 min { get { return centre - (round ? new Vector3(reach, reach, reach) : half); } }
		internal Vector3 max { get { return centre + (round ? new Vector3(reach, reach, reach) : half); } }

		internal Vector3 middle (Vector3 center) {
			return transform.position + transform.rotation * center;
		}

		internal bool contains (Vector3 p) {
			return touchesSphere(p, 0f);
		}

		internal bool touchesSphere (Vector3 p, float radius) {
			if (round) {
				return Vector3.Distance(p, centre) <= reach + radius;
			}
			Vector3 a = min, b = max;
			return Vector3.Distance(p, new Vector3(Mathf.Clamp(p.x, a.x, b.x), Mathf.Clamp(p.y, a.y, b.y), Mathf.Clamp(p.z, a.z, b.z))) <= radius;
		}

		internal bool overlaps (Collider other) {
			if (other.round) {
				return touchesSphere(other.centre, other.reach);
			}
			if (round) {
				return other.touchesSphere(centre, reach);
			}
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		//Distance along a unit ray to where it enters, or -1
		internal float ray (Vector3 origin, Vector3 direction) {
			if (round) {
				Vector3 oc = origin - centre;
				float b = Vector3.dot(oc, direction);
				float disc = b * b - (Vector3.dot(oc, oc) - reach * reach);
				return disc < 0 ? -1f : -b - (float)Math.Sqrt(disc);
			}
			float near = 0f, far = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-6f) {
					if (o[i] < lo[i] || o[i] > hi[i]) {
						return -1f;
					}
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1f;
		}
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		internal override bool round { get { return true; } }
		internal override float reach { get { return radius; } }
		internal override Vector3 centre { get { return middle(center); } }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		/// <summary>
		/// Half size comes straight from size and ignores the transform's rotation and scale,
		/// unlike Unity, where a box collider turns and scales with its object.
		/// </summary>
		internal override Vector3 half { get { return size / 2f; } }
		internal override Vector3 centre { get { return middle(center); } }
	}

	//A capsule taken as an upright box; Move only stands it on what is under it
	public class CharacterController : Collider {
		public float radius = 0.5f;
		public float height = 2f;
		public bool isGrounded { get; private set; }
		internal override Vector3 half { get { return new Vector3(radius, height / 2f, radius); } }

		public void Move (Vector3 motion) {
			Vector3 before = transform.position;
			Vector3 p = before + motion;
			float feet = height / 2f;
			float ground = float.MinValue;
			foreach (Collider c in Physics.colliders()) {
				Vector3 a = c.min, b = c.max;
				if (c != this && !c.isTrigger && p.x >= a.x && p.x <= b.x && p.z >= a.z && p.z <= b.z && b.y <= before.y - feet + 0.3f && p.y - feet <= b.y) {
					ground = Math.Max(ground, b.y);
				}
			}
			isGrounded = ground > float.MinValue;
			if (isGrounded) {
				p.y = ground + feet;
			}
			transform.position = p;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int (LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask (int value) {
			return new LayerMask { value = value };
		}
	}

	public static class Physics {
		/// <summary>
		/// Gravity is a fixed value in this stub, whereas Unity lets the game set it.
		/// </summary>
		public static Vector3 gravity { get { return new Vector3(0, -9.81f, 0); } }

		internal static List<Collider> colliders () {
			return Engine.active<Collider>().FindAll(c => c.enabled);
		}

		//The nearest collider on the ray, leaving out one that holds the origin; layer 2 is left out by default
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = ~(1 << 2)) {
			Vector3 d = direction.normalized;
			hitInfo = new RaycastHit();
			foreach (Collider c in colliders()) {
				float t = ((layerMask >> c.gameObject.layer) & 1) == 0 || c.contains(origin) ? -1f : c.ray(origin, d);
				if (t >= 0 && t <= maxDistance && (hitInfo.collider == null || t < hitInfo.distance)) {
					hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return colliders().FindAll(c => c.touchesSphere(position, radius)).ToArray();
		}
	}

	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 velocity;
		Vector3 destination;
		bool hasPath;
		bool stopped;

		/// <summary>
		/// This stub always returns true and plans no path, and walk below heads straight for the
		/// target; Unity's agent routes over the navigation mesh and returns false when the request
		/// fails.
		/// </summary>
		public bool SetDestination (Vector3 target) {
			destination = target;
			hasPath = true;
			return true;
		}

		public void Stop () {
			stopped = true;
		}

		public void Resume () {
			stopped = false;
		}

		//Walks level toward the destination, facing it, and stops within stoppingDistance
		internal void walk () {
			if (!hasPath || stopped) {
				return;
			}
			Vector3 to = destination - transform.position;
			to.y = 0;
			float distance = to.magnitude;
			if (distance > 1e-4f) {
				transform.rotation = Quaternion.LookRotation(to);
			}
			velocity = distance > stoppingDistance ? to / distance * speed : Vector3.zero;
			if (distance > stoppingDistance) {
				transform.position = transform.position + to / distance * Math.Min(speed * Time.deltaTime, distance - stoppingDistance);
			}
		}
	}

	/// <summary>
	/// This stub runs no simulation, so the object neither falls nor answers forces, unlike a Unity
	/// Rigidbody.
	/// </summary>
	public class Rigidbody : Component {
		public bool freezeRotation;
	}
}
