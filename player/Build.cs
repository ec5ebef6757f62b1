// Helpers for the scene builders: objects, gaze and touch targets, and blank placeholder art named
// after the field it fills.
using System.Reflection;
using UnityEngine;

namespace CinemaPlayer
{
	static class Build
	{
		public static GameObject Obj(string name, Transform parent = null, Vector3 position = default(Vector3))
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.position = position;
			return go;
		}

		/// <summary>A sprite button with a box collider, at a world position.</summary>
		public static GameObject Button(string name, Transform parent, Vector3 position, Vector3 size)
		{
			GameObject go = Obj(name, parent, position);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<BoxCollider>().size = size;
			return go;
		}

		/// <summary>The direction of a gaze turned by yaw (right) and pitch (up), in degrees.</summary>
		public static Vector3 Dir(float yaw, float pitch) { return Quaternion.Euler(-pitch, yaw, 0) * Vector3.forward; }

		/// <summary>A gaze target 2.5 units from the eye in the given direction.</summary>
		public static GameObject Gaze(string name, Transform parent, Vector3 eye, float yaw, float pitch)
		{
			return Button(name, parent, eye + Dir(yaw, pitch) * 2.5f, new Vector3(0.25f, 0.15f, 0.02f));
		}

		public static TextMesh Text(string name, Transform parent, Vector3 position)
		{
			GameObject go = Obj(name, parent, position);
			go.AddComponent<MeshRenderer>();
			return go.AddComponent<TextMesh>();
		}

		public static AudioSource Audio(string name, Transform parent = null)
		{
			return Obj(name, parent).AddComponent<AudioSource>();
		}

		/// <summary>Fills every Sprite and AudioClip field of a script with a blank placeholder named after the field.</summary>
		public static T Art<T>(T script) where T : Component
		{
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite(f.Name));
				else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
			}
			return script;
		}

		/// <summary>Takes a built object out of the scene: a template that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			Engine.MakePrefab(go);
			return go;
		}
	}
}
