// Stand-in for the Unity engine (UnityEngine): its physics, as far as the Catorize scripts rest on it: rays, boxes, moving rigidbodies, collisions and triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction / direction.magnitude; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public sealed class Collision
	{
		public Collider collider;
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
	}

	public class Collider : Component
	{
		public bool isTrigger, enabled = true;

		// the attached one: on this object or a parent
		public new Rigidbody rigidbody
		{
			// This walks up the parents as Unity's Collider.attachedRigidbody does; Unity's plain
			// rigidbody property of a component looks only at its own object.
			get
			{
				for (Transform t = transform; !ReferenceEquals(t, null); t = t.parent)
					if (t.gameObject.rigidbody) return t.gameObject.rigidbody;
				return null;
			}
		}

		internal virtual Bounds box { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		// scaled by its object
		internal override Bounds box
		{
			// The box stays axis-aligned in world space and ignores the object's rotation; a Unity
			// box collider turns with its object.
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

		public static bool Raycast(Ray ray) { RaycastHit hit; return Raycast(ray, out hit, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance); }

		// the nearest collider that the ray enters within the distance; triggers too, not one it starts inside
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in Colliders())
			{
				Bounds b = c.box;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float o = At(ray.origin, i), d = At(ray.direction, i), lo = At(b.center, i) - At(b.size, i) / 2, hi = lo + At(b.size, i);
					if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) enter = float.PositiveInfinity; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter > exit || enter < 0 || enter > distance) continue;
				distance = enter;
				hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(enter), distance = enter };
			}
			return hitInfo.collider != null;
		}

		static float At(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		static List<Collider> Colliders()
		{
			return Host.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();
		}

		// one step: bodies fall, move and turn, are pushed out of solids, and the touching pairs get their messages
		internal static void Step(float dt)
		{
			List<Collider> all = Colliders();
			Dictionary<Collider, Rigidbody> bodies = all.ToDictionary(c => c, c => c.rigidbody);
			foreach (Rigidbody rb in bodies.Values.Where(r => r != null && !r.isKinematic).Distinct())
			{
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.transform.position += rb.velocity * dt;
				// Only the z part of angularVelocity turns the body; Unity applies all three axes.
				rb.transform.Rotate(new Vector3(0, 0, rb.angularVelocity.z * Mathf.Rad2Deg * dt));
				foreach (Collider own in all.Where(c => !c.isTrigger && bodies[c] == rb))
					foreach (Collider other in all.Where(c => !c.isTrigger && bodies[c] != rb))
						PushOut(rb, own.box, other.box);
			}
			var now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Collider a in all.Where(c => bodies[c] != null))
				foreach (Collider b in all)
				{
					if (a == b || bodies[a] == bodies[b]) continue;
					if (Overlap(a.box, b.box, a.isTrigger || b.isTrigger ? 0 : 0.01f))
						now.Add(a.GetInstanceID() < b.GetInstanceID() ? Tuple.Create(a, b) : Tuple.Create(b, a));
				}
			foreach (var pair in now)
			{
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				// No OnCollisionStay is ever sent, although Unity sends it on each step while two
				// solid colliders keep touching.
				if (!contacts.Contains(pair)) Message(pair, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
				else if (trigger) Message(pair, "OnTriggerStay");
			}
			foreach (var pair in contacts.Where(p => !now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)).ToList())
				Message(pair, pair.Item1.isTrigger || pair.Item2.isTrigger ? "OnTriggerExit" : "OnCollisionExit");
			contacts = now;
		}

		static void Message(Tuple<Collider, Collider> pair, string message)
		{
			bool trigger = message.StartsWith("OnTrigger");
			if (!pair.Item1.destroyed) Host.Send(pair.Item1.gameObject, message, trigger ? (object)pair.Item2 : new Collision { collider = pair.Item2 });
			if (!pair.Item2.destroyed) Host.Send(pair.Item2.gameObject, message, trigger ? (object)pair.Item1 : new Collision { collider = pair.Item1 });
		}

		static bool Overlap(Bounds a, Bounds b, float margin)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs(At(a.center, i) - At(b.center, i)) >= (At(a.size, i) + At(b.size, i)) / 2 + margin) return false;
			return true;
		}

		// along the shallowest axis, losing the velocity along it
		static void PushOut(Rigidbody rb, Bounds a, Bounds b)
		{
			float best = float.PositiveInfinity, push = 0;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float up = At(b.center, i) + At(b.size, i) / 2 - (At(a.center, i) - At(a.size, i) / 2);
				float down = At(a.center, i) + At(a.size, i) / 2 - (At(b.center, i) - At(b.size, i) / 2);
				if (up <= 0 || down <= 0) return;
				if (Math.Min(up, down) < best) { best = Math.Min(up, down); axis = i; push = up < down ? up : -down; }
			}
			Vector3 v = rb.velocity, shift = Vector3.zero;
			if (axis == 0) { shift.x = push; if (v.x * push < 0) v.x = 0; }
			else if (axis == 1) { shift.y = push; if (v.y * push < 0) v.y = 0; }
			else { shift.z = push; if (v.z * push < 0) v.z = 0; }
			rb.transform.position += shift;
			rb.velocity = v;
		}
	}
}
