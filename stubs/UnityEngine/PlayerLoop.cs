// Stand-in for the Unity engine (not Unity): the player loop, as Unity runs it for these scripts.
// The host registers a builder for each level, loads the first one and runs frames of 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float FrameTime = 0.02f;

		internal static List<GameObject> p_objets = new List<GameObject>();
		internal static List<Object> p_a_detruire = new List<Object>();
		static readonly Dictionary<int, Action> s_niveaux = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> s_methodes = new Dictionary<(Type, string), MethodInfo>();
		static List<Coroutine> s_coroutines = new List<Coroutine>();
		static List<MonoBehaviour> s_a_eveiller;
		static double s_cumul_fixe, s_temps_jeu;

		// Script errors counted since the last Reset.
		public static int errors { get; private set; }
		static long s_images;
		public static IEnumerable<GameObject> Objects { get { return p_objets.Where(o => !o.p_detruit); } }

		public static void Register(int level, Action builder) { s_niveaux[level] = builder; }

		// An empty world, as at the start of the program.
		public static void Reset()
		{
			p_objets = new List<GameObject>();
			p_a_detruire.Clear();
			s_coroutines = new List<Coroutine>();
			s_cumul_fixe = s_temps_jeu = 0;
			errors = 0;
			s_images = 0;
			Time.timeScale = 1;
			Application.p_niveau_demande = -1;
			Application.quitRequested = false;
			Input.Vider();
		}

		public static void Load(int level)
		{
			foreach (GameObject v_go in Objects.Where(o => !Racine(o).p_garde).ToList())
				Detruire(v_go);
			Application.loadedLevel = level;
			s_a_eveiller = new List<MonoBehaviour>();
			s_niveaux[level]();
			List<MonoBehaviour> v_scripts = s_a_eveiller;
			s_a_eveiller = null;
			// Awake runs for every queued script on an in-scene object, even an inactive one;
			// Unity wakes scripts only on active objects.
			foreach (MonoBehaviour v_script in v_scripts.Where(s => s.gameObject.p_en_scene))
				Appeler(v_script, "Awake");
		}

		// An object that is not in the scene until Instantiate copies it there.
		public static void Prefab(GameObject prefab)
		{
			prefab.p_en_scene = false;
			p_objets.Remove(prefab);
			foreach (Transform v_enfant in prefab.transform)
				Prefab(v_enfant.gameObject);
		}

		public static void Frame()
		{
			Demarrer();
			s_cumul_fixe += FrameTime * Time.timeScale;
			while (s_cumul_fixe >= FrameTime - 1e-6)
			{
				s_cumul_fixe -= FrameTime;
				Time.deltaTime = FrameTime;
				foreach (MonoBehaviour v_script in Scripts_Actifs())
					Appeler(v_script, "FixedUpdate");
				Pas_Physique();
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			s_temps_jeu += Time.deltaTime;
			foreach (MonoBehaviour v_script in Scripts_Actifs())
				Appeler(v_script, "Update");
			foreach (Coroutine v_coroutine in s_coroutines.ToList())
			{
				if (!v_coroutine.p_finie && !Vivant(v_coroutine.p_proprietaire))
					v_coroutine.p_finie = true;
				if (!v_coroutine.p_finie && v_coroutine.p_image < s_images && v_coroutine.p_attendue == null && s_temps_jeu >= v_coroutine.p_reveil - 1e-6)
					Avancer(v_coroutine);
			}
			s_coroutines.RemoveAll(c => c.p_finie);
			foreach (Object v_objet in p_a_detruire.ToList())
				Detruire(v_objet);
			p_a_detruire.Clear();
			Input.Fin_Image();
			s_images++;
			if (Application.p_niveau_demande >= 0)
			{
				int v_niveau = Application.p_niveau_demande;
				Application.p_niveau_demande = -1;
				Load(v_niveau);
			}
		}

		internal static void Afficher(GameObject go, string change)
		{
			if (go != null && go.p_en_scene && s_a_eveiller == null)
				Console.Out.WriteLine((s_images * FrameTime).ToString("0.00", CultureInfo.InvariantCulture) + " " + go.name + ": " + change);
		}

		internal static object Appeler(MonoBehaviour script, string method, object argument = null)
		{
			Type v_type = script.GetType();
			if (!s_methodes.TryGetValue((v_type, method), out MethodInfo v_methode))
				s_methodes[(v_type, method)] = v_methode = v_type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
			if (v_methode == null)
				return null;
			try
			{
				return v_methode.Invoke(script, v_methode.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Erreur(e.InnerException);
				return null;
			}
		}

		internal static void Eveiller(MonoBehaviour script)
		{
			if (s_a_eveiller != null)
				s_a_eveiller.Add(script);
			else
				Appeler(script, "Awake");
		}

		internal static void Eveiller(GameObject go)
		{
			foreach (MonoBehaviour v_script in go.p_composants.OfType<MonoBehaviour>().ToList())
				Eveiller(v_script);
			foreach (Transform v_enfant in go.transform)
				Eveiller(v_enfant.gameObject);
		}

		// A copy of the object, its children and components with their field values; each renderer gets its own material.
		internal static GameObject Copier(GameObject original, Transform parent)
		{
			GameObject v_copie = new GameObject(original.name) { tag = original.tag, layer = original.layer, p_actif = original.p_actif };
			v_copie.transform.localScale = original.transform.localScale;
			v_copie.transform.parent = parent;
			v_copie.transform.p_local = original.transform.p_local;
			foreach (Component v_composant in original.p_composants.Where(c => !(c is Transform)))
			{
				Component v_clone = (Component)Cloner.Invoke(v_composant, null);
				v_clone.p_go = v_copie;
				if (v_clone is Renderer v_rendu)
					v_rendu.material = (Material)Cloner.Invoke(v_rendu.material, null);
				v_copie.p_composants.Add(v_clone);
			}
			foreach (Transform v_enfant in original.transform)
				Copier(v_enfant.gameObject, v_copie.transform);
			return v_copie;
		}

		static readonly MethodInfo Cloner = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Coroutine Lancer(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine v_coroutine = new Coroutine { p_routine = routine, p_proprietaire = owner };
			s_coroutines.Add(v_coroutine);
			Avancer(v_coroutine);
			return v_coroutine;
		}

		// Runs the routine up to its next yield, and says what it waits for.
		static void Avancer(Coroutine coroutine)
		{
			coroutine.p_attendue = null;
			while (true)
			{
				try
				{
					if (!coroutine.p_routine.MoveNext())
						break;
				}
				catch (Exception e)
				{
					Erreur(e);
					break;
				}
				object v_attente = coroutine.p_routine.Current;
				if (v_attente is Coroutine v_autre && v_autre.p_finie)
					continue;
				coroutine.p_attendue = v_attente as Coroutine;
				coroutine.p_image = s_images;
				// Only WaitForSeconds and coroutines are waited on. Any other yielded value
				// resumes in the next frame after Update, which Unity does for null but not, for
				// example, for WaitForEndOfFrame or WaitForFixedUpdate.
				coroutine.p_reveil = v_attente is WaitForSeconds v_delai ? s_temps_jeu + v_delai.p_secondes : 0;
				return;
			}
			coroutine.p_finie = true;
			foreach (Coroutine v_parent in s_coroutines.Where(c => c.p_attendue == coroutine && !c.p_finie).ToList())
				if (Vivant(v_parent.p_proprietaire))
					Avancer(v_parent);
		}

		static bool Vivant(MonoBehaviour script)
		{
			return !script.p_detruit && script.gameObject.active;
		}

		static void Erreur(Exception e)
		{
			errors++;
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static GameObject Racine(GameObject go)
		{
			return go.transform.parent == null ? go : Racine(go.transform.parent.gameObject);
		}

		static void Detruire(Object objet)
		{
			objet.p_detruit = true;
			if (objet is Component v_composant)
			{
				v_composant.gameObject.p_composants.Remove(v_composant);
				return;
			}
			GameObject v_go = (GameObject)objet;
			p_objets.Remove(v_go);
			foreach (Component v_c in v_go.p_composants)
				v_c.p_detruit = true;
			foreach (Transform v_enfant in v_go.transform.p_enfants)
				Detruire(v_enfant.gameObject);
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return p_objets.ToList().Where(o => !o.p_detruit && o.active).SelectMany(o => o.p_composants.OfType<MonoBehaviour>().ToList()).Where(s => s.enabled && !s.p_detruit);
		}

		static List<MonoBehaviour> Scripts_Actifs()
		{
			return Scripts().Where(s => s.p_demarre).ToList();
		}

		// Start, once, before the first FixedUpdate or Update; a Start that returns IEnumerator runs as a coroutine.
		static void Demarrer()
		{
			List<MonoBehaviour> v_nouveaux;
			while ((v_nouveaux = Scripts().Where(s => !s.p_demarre).ToList()).Count > 0)
				foreach (MonoBehaviour v_script in v_nouveaux)
				{
					v_script.p_demarre = true;
					if (Appeler(v_script, "Start") is IEnumerator v_routine)
						Lancer(v_script, v_routine);
				}
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return p_objets.Where(o => !o.p_detruit && o.active).SelectMany(o => o.p_composants.OfType<Collider>()).Where(c => c.enabled && !c.p_detruit);
		}

		// Forces and drag into velocity, velocity into position, then OnTriggerStay for each overlapping pair of spheres.
		static void Pas_Physique()
		{
			foreach (Rigidbody v_corps in p_objets.Where(o => !o.p_detruit && o.active).Select(o => o.rigidbody).Where(r => r != null).ToList())
			{
				Vector3 v_vitesse = (v_corps.velocity + v_corps.p_force * FrameTime) * Math.Max(0, 1 - v_corps.drag * FrameTime);
				v_corps.p_force = new Vector3();
				v_corps.velocity = v_vitesse;
				v_corps.transform.position += v_vitesse * FrameTime;
			}
			// Only spheres are tested, and only for OnTriggerStay: box colliders never touch
			// anything, solid spheres pass through each other, and there is no OnTriggerEnter,
			// OnTriggerExit or collision message, unlike in Unity.
			List<SphereCollider> v_spheres = Colliders().OfType<SphereCollider>().ToList();
			for (int i = 0; i < v_spheres.Count; i++)
				for (int j = i + 1; j < v_spheres.Count; j++)
				{
					SphereCollider a = v_spheres[i], b = v_spheres[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject
						&& Vector3.Distance(a.transform.position, b.transform.position) < a.Rayon_Monde + b.Rayon_Monde)
					{
						Contact(a, b);
						Contact(b, a);
					}
				}
		}

		static void Contact(Collider collider, Collider other)
		{
			if (collider.p_detruit || !collider.gameObject.active)
				return;
			foreach (MonoBehaviour v_script in collider.gameObject.p_composants.OfType<MonoBehaviour>().Where(s => s.enabled && s.p_demarre).ToList())
				Appeler(v_script, "OnTriggerStay", other);
		}
	}
}
