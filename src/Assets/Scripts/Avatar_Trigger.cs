/*
 * While a collider stays inside, its name is parsed as an index and sent to the Oeuf or Etre
 * influence calculation.
 */
using UnityEngine;

[System.Serializable]
public class Avatar_Trigger : MonoBehaviour {

	void OnTriggerStay (Collider other) {
		if(other.tag == "Oeuf")
			Main_Script.s_partie.Calcul_Influence_Oeuf(int.Parse(other.name));
		else if(other.tag == "Etre")
			Main_Script.s_partie.Calcul_Influence_Etre(int.Parse(other.name));
	}
}
