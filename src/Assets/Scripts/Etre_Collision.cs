/*
 * Caches this object's name as a being index, then reports every Oeuf staying in its trigger to
 * the shared collision check.
 */
using UnityEngine;

[System.Serializable]
public class Etre_Collision : MonoBehaviour {
	private int pr_indice_etre;
	
	void Start () {
		pr_indice_etre = int.Parse(transform.name);
	}

	void OnTriggerStay (Collider other) {
		if(other.tag == "Oeuf") {
			Main_Script.s_partie.Verif_Collision_Etre(pr_indice_etre, int.Parse(other.name));
		}
	}
}
