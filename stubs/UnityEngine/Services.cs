// Stand-in for the Unity engine (not Unity): input, levels, resources and ray casts.
// The setters of Input and Application.quitRequested are for the host: Unity has no such members.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> s_touches = new HashSet<KeyCode>();
		static readonly HashSet<string> s_boutons = new HashSet<string>();
		static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
		static bool s_souris_enfoncee, s_souris_relachee;

		public static Vector3 mousePosition { get; set; }
		public static float GetAxis(string axisName) { return s_axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetButtonDown(string buttonName) { return s_boutons.Contains(buttonName); }
		/// <summary>
		/// Key state is cleared at the end of each frame, so GetKey here is true only on the frame
		/// of the press, unlike Unity, where it stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return s_touches.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_touches.Contains(key); }
		/// <summary>
		/// Only the left button (0) is tracked; Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_souris_enfoncee; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_souris_relachee; }

		public static void PressKey(KeyCode key) { s_touches.Add(key); }
		public static void PressButton(string buttonName) { s_boutons.Add(buttonName); }
		public static void SetAxis(string axisName, float value) { s_axes[axisName] = value; }
		public static void PressMouseButton() { s_souris_enfoncee = true; }

		// A press lasts one frame; the left button is released the frame after it went down.
		internal static void Fin_Image()
		{
			s_touches.Clear();
			s_boutons.Clear();
			s_souris_relachee = s_souris_enfoncee;
			s_souris_enfoncee = false;
		}

		internal static void Vider()
		{
			Fin_Image();
			Fin_Image();
			s_axes.Clear();
			mousePosition = new Vector3();
		}
	}

	public static class Application
	{
		internal static int p_niveau_demande = -1;
		public static int loadedLevel { get; internal set; }
		public static bool quitRequested { get; internal set; }
		public static void LoadLevel(int index) { p_niveau_demande = index; }
		public static void Quit() { quitRequested = true; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string v_dossier = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string v_fichier = Directory.Exists(v_dossier) ? Directory.GetFiles(v_dossier, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return v_fichier == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(v_fichier) };
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float v_plus_proche = float.MaxValue;
			foreach (Collider v_collider in PlayerLoop.Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				float v_t = Distance_Impact(ray, v_collider);
				if (v_t >= 0 && v_t <= distance && v_t < v_plus_proche)
					v_plus_proche = v_t;
			}
			if (v_plus_proche == float.MaxValue)
				return false;
			// Only point is filled in, unlike Unity, which also sets the hit collider, normal and
			// distance.
			hitInfo.point = ray.origin + ray.direction * v_plus_proche;
			return true;
		}

		static float Distance_Impact(Ray ray, Collider collider)
		{
			if (collider is SphereCollider v_sphere)
			{
				Vector3 v_oc = ray.origin - v_sphere.transform.position;
				float v_b = v_oc.x * ray.direction.x + v_oc.y * ray.direction.y + v_oc.z * ray.direction.z;
				float v_c = v_oc.x * v_oc.x + v_oc.y * v_oc.y + v_oc.z * v_oc.z - v_sphere.Rayon_Monde * v_sphere.Rayon_Monde;
				float v_delta = v_b * v_b - v_c;
				return v_delta < 0 ? -1 : -v_b - Mathf.Sqrt(v_delta);
			}
			BoxCollider v_boite = (BoxCollider)collider;
			Vector3 v_echelle = v_boite.transform.localScale;
			Vector3 v_centre = v_boite.transform.position + Vector3.Scale(v_boite.center, v_echelle);
			Vector3 v_demi = Vector3.Scale(v_boite.size, v_echelle) * 0.5f;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] c = { v_centre.x, v_centre.y, v_centre.z }, h = { Math.Abs(v_demi.x), Math.Abs(v_demi.y), Math.Abs(v_demi.z) };
			float v_entree = float.MinValue, v_sortie = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (Math.Abs(o[i] - c[i]) > h[i]) return -1;
					continue;
				}
				float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
				v_entree = Math.Max(v_entree, Math.Min(t1, t2));
				v_sortie = Math.Min(v_sortie, Math.Max(t1, t2));
			}
			return v_entree <= v_sortie ? v_entree : -1;
		}
	}
}
