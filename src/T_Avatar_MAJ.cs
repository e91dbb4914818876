/*
 * Animates the avatar's halo and its sphere trigger's radius from the pulse state held by the
 * T_Main_Script on pu_manager. Update starts Launch_Pulse on every frame where that script reports
 * the pulse state as false. The coroutine waits until the pulse timer reaches the light duration
 * and sets the halo texture, scale and trigger radius for avatar state 1 or 2. It then shows the
 * halo, updates it each frame while the timer is above zero, and hides it again.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class T_Avatar_MAJ : MonoBehaviour
{
	public GameObject pu_halo;

	public GameObject pu_trigger;

	public GameObject pu_manager;

	public virtual void Update()
	{
		if (!((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Etat_Pulse())
		{
			StartCoroutine(Launch_Pulse());
		}
	}

	public virtual IEnumerator Launch_Pulse()
	{
		// The coroutine waits while the timer is above Get_Duree_Pulse_Light; the visible phase
		// starts once the timer falls to that value.
		while (((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Timer_Pulse() > ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Duree_Pulse_Light())
		{
			yield return null;
		}
		// For states other than 1 and 2, the halo keeps its current scale and texture but is still
		// shown.
		if (((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Etat_Avatar() == 1)
		{
			pu_halo.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			pu_halo.renderer.material.SetTexture("_MainTex", ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Tab_Texture_Halo_Avatar()[0]);
			pu_trigger.GetComponent<SphereCollider>().radius = 1;
		}
		else if (((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Etat_Avatar() == 2)
		{
			pu_halo.transform.localScale = new Vector3(1, 1, 1);
			pu_halo.renderer.material.SetTexture("_MainTex", ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Tab_Texture_Halo_Avatar()[1]);
			pu_trigger.GetComponent<SphereCollider>().radius = 2;
		}
		pu_halo.active = true;
		while (((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Timer_Pulse() > 0)
		{
			float v_scale = 0.5f;
			if (((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Etat_Avatar() == 1)
			{
				pu_halo.renderer.material.SetTexture("_MainTex", ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Tab_Texture_Halo_Avatar()[0]);
				if (pu_halo.transform.localScale.x < 1f)
				{
					// State 1 grows the halo as the timer falls, with scale = 0.5 × (1 − timer) +
					// 0.5: timer 1 gives 0.5 and timer 0.4 gives 0.8. Updates stop once x reaches
					// 1. The trigger radius is twice the scale.
					pu_halo.transform.localScale = new Vector3(v_scale * (1 - ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Timer_Pulse()) + 0.5f, v_scale * (1 - ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Timer_Pulse()) + 0.5f, v_scale * (1 - ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Timer_Pulse()) + 0.5f);
					pu_trigger.GetComponent<SphereCollider>().radius = pu_halo.transform.localScale.x * 2;
				}
			}
			else if (((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Etat_Avatar() == 2)
			{
				pu_halo.renderer.material.SetTexture("_MainTex", ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Tab_Texture_Halo_Avatar()[1]);
				if (pu_halo.transform.localScale.x > 0)
				{
					// State 2 shrinks the halo instead, with scale = 0.5 × timer + 0.5: timer 1
					// gives 1 (radius 2) and timer 0.2 gives 0.6 (radius 1.2).
					pu_halo.transform.localScale = new Vector3(v_scale * ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Timer_Pulse() + 0.5f, v_scale * ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Timer_Pulse() + 0.5f, v_scale * ((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Get_Timer_Pulse() + 0.5f);
					pu_trigger.GetComponent<SphereCollider>().radius = pu_halo.transform.localScale.x * 2;
				}
			}
			yield return null;
		}
		pu_halo.active = false;
	}

	public virtual void Main()
	{
	}

}
