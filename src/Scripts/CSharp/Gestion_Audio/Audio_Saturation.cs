/*
 * Uses the same looping scheme as the race music, but each new 21.333-second loop is chosen by how
 * close the saturation value is to the value from Get_Saturation_Next_Strate, in four quarter-wide
 * bands.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Audio_Saturation : MonoBehaviour
{
	public AudioClip pu_loop_saturation_1;
	public AudioClip pu_loop_saturation_2;
	public AudioClip pu_loop_saturation_3;
	public AudioClip pu_loop_saturation_4;
	
	private float pr_timer;
	
	public void Start()
	{
		StartCoroutine(Gestion_Son());
	}
	
	public System.Collections.IEnumerator Gestion_Son()
	{
		yield return new WaitForSeconds(0.5f);
		Play_Sound(0);
		
		while(Main_Script.s_partie.Get_Etat_Partie() == true)
		{	
			//Tant que le son est en train de jouer
			while(pr_timer > 0)
			{
				// Counts down in real seconds, so speed bar changes to timeScale do not stretch or
				// cut the loop.
				pr_timer -= Time.unscaledDeltaTime;
				yield return null;
			}
		
			int v_next_loop = Find_Next_Loop(Main_Script.s_partie.Get_Saturation(),Main_Script.s_partie.Get_Saturation_Next_Strate());
		
			Play_Sound(v_next_loop);
		}
	}
	
	public int Find_Next_Loop(float p_saturation, float p_saturation_next_strate)
	{
		int v_indice_sound = 0;
		// Example: 30 / 100 = 0.3 falls in [0.25, 0.5) and picks clip 1; 0.75 or above, including
		// ratios past 1, picks clip 3.
		float v_saturation_pourcent = p_saturation/p_saturation_next_strate;
		
		// A negative ratio, or NaN from 0 / 0, matches no branch and keeps index 0; a positive
		// saturation divided by 0 gives Infinity and picks 3.
		if(v_saturation_pourcent >= 0 && v_saturation_pourcent < 0.25f)
			v_indice_sound = 0;
		else if(v_saturation_pourcent >= 0.25f && v_saturation_pourcent < 0.50f)
			v_indice_sound = 1;
		else if(v_saturation_pourcent >= 0.50f && v_saturation_pourcent < 0.75f)
			v_indice_sound = 2;
		else if(v_saturation_pourcent >= 0.75f)
			v_indice_sound = 3;
		
		return v_indice_sound;
	}
	
	public void Play_Sound(int p_indice_sound)
	{
		switch(p_indice_sound)
		{
			case 0:
				audio.clip = pu_loop_saturation_1;
			break;
		
			case 1:
				audio.clip = pu_loop_saturation_2;
			break;
			
			case 2:
				audio.clip = pu_loop_saturation_3;
			break;
			
			case 3:
				audio.clip = pu_loop_saturation_4;
			break;
		}
		
		audio.Play();
		pr_timer = 21.333f; //boucle de 21.333 secondes
	}
}
