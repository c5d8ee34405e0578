// Stand-in for the Unity engine's colliders, rays, planes, raycasts and cameras; not the engine.
using System;

namespace UnityEngine
{
	public enum QueryTriggerInteraction { UseGlobal, Ignore }

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return this.size * 0.5f; } }
		public Vector3 min { get { return this.center - this.extents; } }
		public Vector3 max { get { return this.center + this.extents; } }

		public bool Intersects(Bounds b)
		{
			return this.min.x <= b.max.x && this.max.x >= b.min.x && this.min.y <= b.max.y && this.max.y >= b.min.y && this.min.z <= b.max.z && this.max.z >= b.min.z;
		}

		// Distance along the ray to the box, or false (slab test).
		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-8f)
				{
					if (o < this.min[i] || o > this.max[i]) return false;
					continue;
				}
				float t1 = (this.min[i] - o) / d, t2 = (this.max[i] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0 || near < 0) return false; // a ray starting inside the box does not hit it
			distance = Math.Max(near, 0);
			return true;
		}
	}

	public struct Ray
	{
		Vector3 theDirection;
		public Vector3 origin;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.theDirection = direction.normalized; }
		public Vector3 direction { get { return this.theDirection; } }
		public Vector3 GetPoint(float distance) { return this.origin + this.theDirection * distance; }
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;
	}

	[Serializable]
	public struct Plane
	{
		public Vector3 normal;
		public float distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { this.normal = inNormal.normalized; this.distance = -Vector3.Dot(this.normal, inPoint); }

		public bool Raycast(Ray ray, out float enter)
		{
			float d = Vector3.Dot(ray.direction, this.normal);
			float n = -Vector3.Dot(ray.origin, this.normal) - this.distance;
			if (Math.Abs(d) < 1e-8f) { enter = 0; return false; }
			enter = n / d;
			return enter > 0;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		/// <summary>
		/// A collider without an override has zero-size bounds at its transform's position in this
		/// stub, unlike Unity, which gives the world bounds of the collider's shape.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(this.transform.position, Vector3.zero); } }

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float d;
			if (!this.gameObject.activeInHierarchy || !this.bounds.IntersectRay(ray, out d) || d > maxDistance) return false;
			hitInfo.distance = d;
			hitInfo.point = ray.GetPoint(d);
			hitInfo.collider = this;
			return true;
		}
	}

	// Axis-aligned bounds from the transform's position and scale.
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				// Rotation is ignored, so a rotated box is tested as if it were unrotated, unlike
				// Unity, which raycasts against the rotated box.
				Vector3 s = this.transform.lossyScale;
				Vector3 abs = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
				return new Bounds(this.transform.position + Vector3.Scale(s, this.center), Vector3.Scale(abs, this.size));
			}
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
		{
			hitInfo = new RaycastHit();
			bool any = false;
			foreach (GameObject go in Engine.Objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					RaycastHit hit;
					// The layer mask is ignored and every enabled collider is tested in this stub,
					// unlike Unity, which skips colliders whose layer is not in the mask.
					if (col == null || !col.enabled || (col.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore)) continue;
					if (col.Raycast(ray, out hit, maxDistance) && (!any || hit.distance < hitInfo.distance)) { hitInfo = hit; any = true; }
				}
			}
			return any;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects)
				{
					// The first enabled camera found counts as main in this stub, unlike Unity,
					// where main is the first enabled camera tagged MainCamera.
					if (go.destroyed || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
			Quaternion r = this.transform.rotation;
			if (this.orthographic)
			{
				Vector3 offset = new Vector3(nx * this.orthographicSize * this.aspect, ny * this.orthographicSize, 0);
				return new Ray(this.transform.position + r * offset, r * Vector3.forward);
			}
			float h = Mathf.Tan(this.fieldOfView * 0.5f * Mathf.Deg2Rad);
			// The perspective ray starts at the camera's own position in this stub, unlike Unity,
			// which starts it on the near clip plane.
			return new Ray(this.transform.position, r * new Vector3(nx * h * this.aspect, ny * h, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 local = this.transform.rotation.inverse * (w - this.transform.position);
			if (this.orthographic)
				return new Vector3((local.x / (this.orthographicSize * this.aspect) + 1) * 0.5f * Screen.width, (local.y / this.orthographicSize + 1) * 0.5f * Screen.height, local.z);
			float h = Mathf.Tan(this.fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3((local.x / (local.z * h * this.aspect) + 1) * 0.5f * Screen.width, (local.y / (local.z * h) + 1) * 0.5f * Screen.height, local.z);
		}
	}
}
