/*
 * Runs one being's life as a coroutine started at Start, finding its Etre record by this object's
 * numeric name. Each frame it turns the object to face the origin and counts down three timers.
 * Life loss removes one PV and swaps the texture, laying calls Ponte, and moving pushes the
 * rigidbody toward a prey egg or a random point. Once the state is 0, it lowers saturation,
 * decrements its race count, shrinks the object and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Etre_MAJ : MonoBehaviour {
	public GameObject pu_empty;
	
	private Etre pr_etre;
	private GameObject pr_etre_queue;
	private Vector3 pr_destination;
	private Vector3 pr_force;
	
	void Start () {
		pr_etre = Main_Script.s_partie.Get_Tab_Etre()[int.Parse(transform.name)];
		pr_etre_queue = pr_etre.Get_GO_Queue();
		pr_destination = new Vector3(0,0,0);
		pr_force = new Vector3(0,0,0);
		
		StartCoroutine(Gestion_Etre());
	}
	
	public virtual IEnumerator Gestion_Etre () {
		while(pr_etre.Get_Etat() != 0) {		
			pr_etre.Get_GO().transform.LookAt(new Vector3(0,0,0));
			// After LookAt toward the origin, the object rolls 90 degrees about local z, with the
			// sign set by its side of x = 0.
			if(pr_etre.Get_GO().transform.position.x >= 0)
				pr_etre.Get_GO().transform.Rotate(0,0,90);	
			else if(pr_etre.Get_GO().transform.position.x < 0)
				pr_etre.Get_GO().transform.Rotate(0,0,-90);
				
			if(pr_etre.Get_Timer_Perte_Vie() <= 0) {
				
				pr_etre.Set_PV_Actuels(pr_etre.Get_PV_Actuels()-1);
				int v_id_texture;
				
				if(pr_etre.Get_PV_Actuels() > 1) {
		
					// The texture index is the race's block plus the PV lost. For example, race 1
					// with PV max 7 and PV now 5 gives 1*7+7-5 = 9.
					v_id_texture = (pr_etre.Get_Race() * pr_etre.Get_PV_Max()) + pr_etre.Get_PV_Max() - pr_etre.Get_PV_Actuels();
					pr_etre.Get_GO().renderer.material.SetTexture("_MainTex",Main_Script.s_partie.Get_Tab_Texture_Etre()[v_id_texture]);
					
					pr_etre.Set_Timer_Perte_Vie(pr_etre.Get_Duree_Perte_Vie());
					
				} else if(pr_etre.Get_PV_Actuels() == 1) {
				
					// At one PV, Animation_Blink takes over the texture. The timer is reset so
					// that the next loss brings PV to 0 and ends the loop.
					StartCoroutine(Animation_Blink());
					
					pr_etre.Set_Timer_Perte_Vie(pr_etre.Get_Duree_Perte_Vie());
					
				}
			} else {
				pr_etre.Set_Timer_Perte_Vie(pr_etre.Get_Timer_Perte_Vie() - Time.deltaTime);
			}
			
			if(pr_etre.Get_PV_Actuels() <= 0) {
				pr_etre.Set_Etat(0);
			} else {
				
				//Update Timer Ponte
				if(pr_etre.Get_Timer_Ponte() <= 0) {
					Main_Script.s_partie.Ponte(pr_etre);
					pr_etre.Set_Timer_Ponte(pr_etre.Get_Duree_Ponte());
				} else {
					pr_etre.Set_Timer_Ponte(pr_etre.Get_Timer_Ponte() - Time.deltaTime);
				}
				
				//Update Timer Move et Mouvement
				if(pr_etre.Get_Timer_Move() <= 0) {
					int v_id_proie = pr_etre.Get_ID_Proie();
					
					if(v_id_proie != -1) {
						// A prey whose egg state is 0 is dropped. The being then waits a random 0
						// to 1 s before wandering.
						if(Main_Script.s_partie.Get_Tab_Oeuf()[v_id_proie].Get_Etat() == 0)
							pr_etre.Set_ID_Proie(-1);
						else {
							pr_destination = Main_Script.s_partie.Get_Tab_Oeuf()[v_id_proie].Get_GO().transform.position;
							// The push is proportional to the offset, so farther targets get a
							// stronger force, scaled by Get_Vitesse_Move.
							pr_force = (pr_destination - transform.position);
							rigidbody.AddForce(pr_etre.Get_Vitesse_Move()*pr_force);
						}
						
						pr_etre.Set_Timer_Move(Random.Range(0.0f, 1.0f));
						
					} else {
						// The wander area widens with the stratum. At Get_Strate 1, v_strate is 2,
						// so x is a whole number from -20 to 19 (integer Range excludes the max)
						// and y is a float in -15..15.
						int v_strate = Main_Script.s_partie.Get_Strate()+1;
						float v_point_x = Random.Range(-10*v_strate, 10*v_strate);
						float v_point_y = Random.Range(-7.5f*v_strate, 7.5f*v_strate);
						
						pr_destination = new Vector3(v_point_x,v_point_y, 0);
						pr_force = (pr_destination - transform.position);
						rigidbody.AddForce(pr_etre.Get_Vitesse_Move()*pr_force);
						
						pr_etre.Set_Timer_Move(Random.Range(1.0f, 2.0f));
					}
				} else {
					pr_etre.Set_Timer_Move(pr_etre.Get_Timer_Move() - Time.deltaTime);
				}
			}
			
			yield return null;
		}
		
		Main_Script.s_partie.Set_Saturation(Main_Script.s_partie.Get_Saturation()-Main_Script.s_partie.Get_Augmentation_Saturation());
		int[] v_tab_race;
		int v_race;
		
		v_tab_race = Main_Script.s_partie.Get_Tab_Race();
		v_race = pr_etre.Get_Race();
		// Decrements this race's entry in the array returned by Get_Tab_Race before
		// MAJ_Nbr_Race_Alive runs.
		--v_tab_race[v_race];
		
		Main_Script.s_partie.MAJ_Nbr_Race_Alive();
			
		// Waits for the shrink animation to finish before destroying the object.
		yield return StartCoroutine(Animation_Destruction(pr_etre));
		Destroy(pr_etre.Get_GO());
	}
	
	public virtual IEnumerator Animation_Blink () {
		float v_timer_blink = 3f;
		int v_stade_anim = 11;
		int v_id_texture_blink = 0;
		
		pr_etre.Get_GO().renderer.material.SetTexture("_MainTex",Main_Script.s_partie.Get_Tab_Texture_Etre_Blink()[0]);
		
		while(pr_etre.Get_Etat() != 0 && pr_etre.Get_PV_Actuels() == 1) {
		
			// Waits until the timer drops to stage*0.25 s, so stages advance every 0.25 s: stage
			// 10 at 2.75 s and stage 0 at 0 s.
			while(v_timer_blink > v_stade_anim*0.25f && pr_etre.Get_PV_Actuels() == 1) {
				v_timer_blink -= Time.deltaTime;
				yield return null;
			}
			
			if(pr_etre.Get_PV_Actuels() == 1) {
				v_stade_anim--;
			
				if(v_stade_anim%2 != 0)
					pr_etre.Get_GO().renderer.material.SetTexture("_MainTex",Main_Script.s_partie.Get_Tab_Texture_Etre()[(pr_etre.Get_Race()*7)+6]);
				else {
				
					// Even stages 10 and 8 use blink texture 1, 6 and 4 use 2, and 2 and 0 use 3.
					// Below 0 the last index is kept.
					if(v_stade_anim == 12) 
						v_id_texture_blink = 0;
					else if(v_stade_anim == 10)
						v_id_texture_blink = 1;
					else if(v_stade_anim == 8)
						v_id_texture_blink = 1;
					else if(v_stade_anim == 6)
						v_id_texture_blink = 2;
					else if(v_stade_anim == 4)
						v_id_texture_blink = 2;
					else if(v_stade_anim == 2)
						v_id_texture_blink = 3;
					else if(v_stade_anim == 0)
						v_id_texture_blink = 3;
					
					pr_etre.Get_GO().renderer.material.SetTexture("_MainTex",Main_Script.s_partie.Get_Tab_Texture_Etre_Blink()[v_id_texture_blink]);
				
				}
			}
			
			yield return null;
		}
	}
	
	public virtual IEnumerator Animation_Destruction (Etre p_etre) {
		float v_timer_anim = 0.5f;
		// Shrinking at twice the starting scale per second for 0.5 s brings the scale to about
		// zero before Destroy.
		float v_scale = p_etre.Get_GO().transform.localScale.x*2;
		
		while(v_timer_anim > 0) {
			p_etre.Get_GO().transform.localScale -= new Vector3(v_scale*Time.deltaTime, v_scale*Time.deltaTime, v_scale*Time.deltaTime);
			v_timer_anim -= Time.deltaTime;
			yield return null;
		}
	}

}
