/*
 * Picks a prey for this being. An Oeuf of another race inside its trigger becomes the target when
 * the being has none, or when its current prey's state is 0.
 */
using UnityEngine;

[System.Serializable]
public class Etre_Detect : MonoBehaviour {
	private Etre pr_etre;
	
	void Start () {
		pr_etre = Main_Script.s_partie.Get_Tab_Etre()[int.Parse(transform.name)];
	}
	
	void OnTriggerStay (Collider other) {
		if(other.tag == "Oeuf") {
			int v_indice = int.Parse(other.name);
			Oeuf v_oeuf = Main_Script.s_partie.Get_Tab_Oeuf()[v_indice];
			
			if(pr_etre.Get_Race() != v_oeuf.Get_Race()) {
				if(pr_etre.Get_ID_Proie() != -1) {
					if(Main_Script.s_partie.Get_Tab_Oeuf()[pr_etre.Get_ID_Proie()].Get_Etat() == 0)
						pr_etre.Set_ID_Proie(v_indice);
				} else {
					pr_etre.Set_ID_Proie(v_indice);
				}
			}
		}
	}
}
