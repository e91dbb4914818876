// Stand-in for the Unity engine (not Unity): the objects, components and hierarchy that src/ uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string p_name;
		internal bool p_detruit;

		public virtual string name { get { return p_name; } set { p_name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool v_a_nul = (object)a == null || a.p_detruit;
			bool v_b_nul = (object)b == null || b.p_detruit;
			return v_a_nul || v_b_nul ? v_a_nul && v_b_nul : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only a GameObject can be copied, and the rotation is ignored; Unity also accepts a
		/// component, copies its GameObject, returns the copied component and applies the rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject v_copie = PlayerLoop.Copier((GameObject)original, null);
			v_copie.name = original.name + "(Clone)";
			v_copie.transform.position = position;
			PlayerLoop.Eveiller(v_copie);
			return v_copie;
		}

		public static void Destroy(Object o) { PlayerLoop.p_a_detruire.Add(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject v_go = o as GameObject ?? ((Component)o).gameObject;
			v_go.p_garde = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> p_composants = new List<Component>();
		internal bool p_actif = true, p_en_scene = true, p_garde;
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { p_go = this };
			p_composants.Add(transform);
			PlayerLoop.p_objets.Add(this);
		}

		public bool active
		{
			get { return p_actif && (transform.parent == null || transform.parent.gameObject.active); }
			set { if (p_actif != value) { p_actif = value; PlayerLoop.Afficher(this, value ? "shown" : "hidden"); } }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return p_composants.FirstOrDefault(c => !c.p_detruit && type.IsInstanceOfType(c)); }

		public T AddComponent<T>() where T : Component, new()
		{
			T v_composant = new T();
			v_composant.p_go = this;
			p_composants.Add(v_composant);
			if (v_composant is MonoBehaviour v_script && p_en_scene)
				PlayerLoop.Eveiller(v_script);
			return v_composant;
		}

		/// <summary>
		/// A message that no script handles is ignored without a word; Unity's SendMessage by
		/// default logs an error when it finds no receiver.
		/// </summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (MonoBehaviour v_script in p_composants.OfType<MonoBehaviour>().ToList())
				PlayerLoop.Appeler(v_script, method, value);
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.p_objets.FirstOrDefault(o => o.name == name && o.active && !o.p_detruit);
		}
	}

	public class Component : Object
	{
		internal GameObject p_go;
		public GameObject gameObject { get { return p_go; } }
		public Transform transform { get { return p_go.transform; } }
		public override string name { get { return p_go.name; } set { p_go.name = value; } }
		public string tag { get { return p_go.tag; } set { p_go.tag = value; } }
		public Renderer renderer { get { return p_go.renderer; } }
		public Rigidbody rigidbody { get { return p_go.rigidbody; } }
		public AudioSource audio { get { return p_go.audio; } }
		public Camera camera { get { return p_go.camera; } }
		public GUIText guiText { get { return p_go.guiText; } }
		public GUITexture guiTexture { get { return p_go.guiTexture; } }
		public T GetComponent<T>() where T : Component { return p_go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return p_go.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		bool p_enabled = true;

		public bool enabled
		{
			get { return p_enabled; }
			set { if (p_enabled != value) { p_enabled = value; if (this is GUIElement) PlayerLoop.Afficher(p_go, value ? "shown" : "hidden"); } }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool p_demarre;

		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.Lancer(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform p_parent;
		internal List<Transform> p_enfants = new List<Transform>();
		internal Vector3 p_local;
		Vector3 p_rotation;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		Vector3 Echelle_Monde { get { return p_parent == null ? localScale : Vector3.Scale(p_parent.Echelle_Monde, localScale); } }
		internal float Echelle_Max { get { Vector3 e = Echelle_Monde; return Math.Max(Math.Abs(e.x), Math.Max(Math.Abs(e.y), Math.Abs(e.z))); } }

		public Vector3 position
		{
			// World position follows only the parents' positions and scales; unlike in Unity, a
			// parent's rotation never moves its children.
			get { return p_parent == null ? p_local : p_parent.position + Vector3.Scale(p_parent.Echelle_Monde, p_local); }
			set
			{
				if (p_parent == null) { p_local = value; return; }
				Vector3 d = value - p_parent.position, e = p_parent.Echelle_Monde;
				p_local = new Vector3(e.x == 0 ? 0 : d.x / e.x, e.y == 0 ? 0 : d.y / e.y, e.z == 0 ? 0 : d.z / e.z);
			}
		}

		public Transform parent
		{
			get { return p_parent; }
			set
			{
				Vector3 v_monde = position;
				if (p_parent != null) p_parent.p_enfants.Remove(this);
				p_parent = value;
				if (value != null) value.p_enfants.Add(this);
				position = v_monde;
			}
		}

		/// <summary>
		/// Both only store a direction or a sum of angles that nothing here reads; in Unity both
		/// turn the transform.
		/// </summary>
		public void LookAt(Vector3 worldPosition) { p_rotation = worldPosition - position; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { p_rotation += new Vector3(xAngle, yAngle, zAngle); }
		public IEnumerator GetEnumerator() { return p_enfants.Where(t => !t.p_detruit).ToList().GetEnumerator(); }
	}
}
