/*
 * Drives the avatar's pulse halo from timers held in the shared Main_Script.s_partie object.
 * Update starts Launch_Pulse on any frame where the shared pulse state reads false. The coroutine
 * waits until the pulse timer falls to the light duration. It then sizes the halo and trigger
 * sphere by avatar state 1 or 2 and shows the halo. Each frame it rescales both until the timer
 * reaches zero, then hides the halo. The sphere radius is kept at twice the halo scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Avatar_MAJ : MonoBehaviour {
	public GameObject pu_halo;
	public GameObject pu_trigger;
	
	void Update () { 
		if(Main_Script.s_partie.Get_Etat_Pulse() == false) { StartCoroutine(Launch_Pulse()); }
	}

	public virtual IEnumerator Launch_Pulse () {
		while(Main_Script.s_partie.Get_Timer_Pulse() > Main_Script.s_partie.Get_Duree_Pulse_Light()) { yield return null; }
		
		if(Main_Script.s_partie.Get_Etat_Avatar() == 1) {
			pu_halo.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			pu_halo.renderer.material.SetTexture("_MainTex", Main_Script.s_partie.Get_Tab_Texture_Halo_Avatar()[0]);
			pu_trigger.GetComponent<SphereCollider>().radius = 1;
		} else if(Main_Script.s_partie.Get_Etat_Avatar() == 2) {
			pu_halo.transform.localScale = new Vector3(1, 1, 1);
			pu_halo.renderer.material.SetTexture("_MainTex", Main_Script.s_partie.Get_Tab_Texture_Halo_Avatar()[1]);
			pu_trigger.GetComponent<SphereCollider>().radius = 2;
		}
		
		pu_halo.active = true;
		
		while(Main_Script.s_partie.Get_Timer_Pulse() > 0) {
			float v_scale = 0.5f;
			
			if(Main_Script.s_partie.Get_Etat_Avatar() == 1) {
				pu_halo.renderer.material.SetTexture("_MainTex", Main_Script.s_partie.Get_Tab_Texture_Halo_Avatar()[0]);
				if(pu_halo.transform.localScale.x < 1.0) { 
					// In state 1 the scale grows from 0.5 toward 1 as the timer falls. For
					// example, a timer of 0.4 gives 0.5*0.6+0.5 = 0.8 and a radius of 1.6. Updates
					// stop once the scale reaches 1.
					pu_halo.transform.localScale = new Vector3(v_scale*(1-Main_Script.s_partie.Get_Timer_Pulse())+0.5f, v_scale*(1-Main_Script.s_partie.Get_Timer_Pulse())+0.5f, v_scale*(1-Main_Script.s_partie.Get_Timer_Pulse())+0.5f);
					pu_trigger.GetComponent<SphereCollider>().radius = pu_halo.transform.localScale.x*2;
				}
				
			} else if(Main_Script.s_partie.Get_Etat_Avatar() == 2) { 
				pu_halo.renderer.material.SetTexture("_MainTex", Main_Script.s_partie.Get_Tab_Texture_Halo_Avatar()[1]);
				if(pu_halo.transform.localScale.x > 0) { 
					// In state 2 the scale shrinks from 1 toward 0.5 as the timer falls. For
					// example, a timer of 0.4 gives 0.5*0.4+0.5 = 0.7 and a radius of 1.4.
					pu_halo.transform.localScale = new Vector3(v_scale*(Main_Script.s_partie.Get_Timer_Pulse())+0.5f, v_scale*(Main_Script.s_partie.Get_Timer_Pulse())+0.5f, v_scale*(Main_Script.s_partie.Get_Timer_Pulse())+0.5f);
					pu_trigger.GetComponent<SphereCollider>().radius = pu_halo.transform.localScale.x*2;
				}
			}
			
			yield return null;
		}
		
		pu_halo.active = false;
	}

}
