// Stand-in for the Unity engine (not Unity): renderers, GUI elements, sound, camera, colliders and assets.
// What a player would see or hear is written to the console by PlayerLoop.Afficher.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class AudioClip : Object { }
	public class TextAsset : Object { public string text { get; set; } }
	public class Mesh : Object { public Vector3[] normals { get; set; } }
	public class MeshFilter : Component { public Mesh mesh { get; set; } }

	public class Material : Object
	{
		internal GameObject p_proprietaire;
		Texture p_texture;
		public Color color { get; set; }
		public Vector2 mainTextureOffset { get; set; }

		public void SetTexture(string propertyName, Texture texture)
		{
			if (p_texture != texture)
				PlayerLoop.Afficher(p_proprietaire, "texture " + texture.name);
			p_texture = texture;
		}
	}

	public class Renderer : Component
	{
		Material p_material;
		bool p_enabled = true;

		public Material material
		{
			get { if (p_material == null) material = new Material { name = name }; return p_material; }
			set { p_material = value; value.p_proprietaire = p_go; }
		}

		public bool enabled
		{
			get { return p_enabled; }
			set { if (p_enabled != value) { p_enabled = value; PlayerLoop.Afficher(p_go, value ? "shown" : "hidden"); } }
		}
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		string p_text = string.Empty;
		Material p_material;

		public string text
		{
			get { return p_text; }
			set { if (p_text != value) PlayerLoop.Afficher(p_go, "text \"" + value.Replace("\n", "\\n") + "\""); p_text = value; }
		}

		public Material material
		{
			get { return p_material; }
			set { if (p_material != value) PlayerLoop.Afficher(p_go, "material " + value.name); p_material = value; }
		}
	}

	public class GUITexture : GUIElement
	{
		Texture p_texture;

		public Texture texture
		{
			get { return p_texture; }
			set { if (p_texture != value) PlayerLoop.Afficher(p_go, "texture " + value.name); p_texture = value; }
		}
	}

	public class AudioSource : Behaviour
	{
		float p_volume = 1;
		public AudioClip clip { get; set; }

		public float volume
		{
			get { return p_volume; }
			set { if (p_volume != value) PlayerLoop.Afficher(p_go, "volume " + value.ToString(CultureInfo.InvariantCulture)); p_volume = value; }
		}

		public void Play() { PlayerLoop.Afficher(p_go, "plays " + (clip == null ? "nothing" : clip.name)); }
		public void Stop() { PlayerLoop.Afficher(p_go, "stops"); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5;

		public static Camera main
		{
			get { return PlayerLoop.p_objets.Where(o => o.tag == "MainCamera" && o.active && !o.p_detruit).Select(o => o.camera).FirstOrDefault(c => c != null); }
		}

		// An orthographic camera looking along +z on a 1024 x 768 screen.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 v_centre = transform.position;
			// Unity's ScreenPointToRay uses the real screen size and the camera's own projection
			// and rotation; none of these count here.
			float v_x = (position.x / 1024f - 0.5f) * 2 * orthographicSize * 1024f / 768f;
			float v_y = (position.y / 768f - 0.5f) * 2 * orthographicSize;
			return new Ray(new Vector3(v_centre.x + v_x, v_centre.y + v_y, v_centre.z), new Vector3(0, 0, 1));
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		internal float Rayon_Monde { get { return radius * transform.Echelle_Max; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component
	{
		internal Vector3 p_force;
		public Vector3 velocity { get; set; }
		public float drag { get; set; }
		public void AddForce(Vector3 force) { p_force += force; }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		readonly Keyframe[] p_cles;

		public AnimationCurve(params Keyframe[] keys) { p_cles = keys.OrderBy(k => k.time).ToArray(); }

		/// <summary>
		/// Straight lines between the keys, unlike Unity, which interpolates with each key's
		/// tangents; before the first key and after the last, the end values hold.
		/// </summary>
		public float Evaluate(float time)
		{
			if (p_cles.Length == 0) return 0;
			if (time <= p_cles[0].time) return p_cles[0].value;
			for (int i = 1; i < p_cles.Length; i++)
				if (time <= p_cles[i].time)
				{
					Keyframe a = p_cles[i - 1], b = p_cles[i];
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			return p_cles[p_cles.Length - 1].value;
		}
	}
}
