// Stand-in for the Unity engine (UnityEngine): colliders, raycasts and the camera's projection.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal virtual bool Intersect(Ray ray, out float distance) { distance = 0; return false; }
	}

	/// <summary>A box turned and scaled with its transform; a box scaled to zero is never hit.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					Vector3 w = transform.TransformPoint(corner);
					min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
					max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		internal override bool Intersect(Ray ray, out float distance)
		{
			distance = 0;
			Vector3 s = transform.lossyScale;
			if (s.x == 0 || s.y == 0 || s.z == 0) return false;
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 o = inv * (ray.origin - transform.position), d = inv * ray.direction;
			o = new Vector3(o.x / s.x, o.y / s.y, o.z / s.z);
			d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			float tMin = 0, tMax = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
			float[] lo = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
			float[] hi = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < lo[i] || os[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tMin = Math.Max(tMin, t1);
				tMax = Math.Min(tMax, t2);
				if (tMin > tMax) return false;
			}
			distance = tMin;
			return true;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

		/// <summary>The nearest enabled collider on an active object, within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				// No layer is checked here, whereas Unity's default raycast ignores objects on the
				// Ignore Raycast layer.
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					var col = c as Collider;
					float d;
					if (col == null || !col.enabled || !col.Intersect(ray, out d) || d > maxDistance || d >= best) continue;
					best = d;
					hitInfo = new RaycastHit { collider = col, point = ray.GetPoint(d), distance = d };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				// The camera's own enabled flag is not checked here, whereas Unity returns only an
				// enabled camera.
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null) return go.camera;
				return null;
			}
		}

		/// <summary>A perspective projection through the screen point (pixels, origin bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float aspect = (float)Screen.width / Screen.height;
			float nx = 2f * position.x / Screen.width - 1f, ny = 2f * position.y / Screen.height - 1f;
			Vector3 local = new Vector3(nx * tan * aspect, ny * tan, 1f);
			// The ray starts at the camera's position here, whereas Unity starts it on the near
			// clip plane.
			return new Ray(transform.position, transform.rotation * local);
		}

		/// <summary>The screen point (pixels) where a world point shows; z is its depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx = local.x / (local.z * tan * aspect), ny = local.y / (local.z * tan);
			return new Vector3((nx + 1f) * Screen.width / 2f, (ny + 1f) * Screen.height / 2f, local.z);
		}
	}
}
