/*
 * Keeps race music looping: half a second after start it plays the first clip, then each time the
 * 21.333-second timer runs out it picks a clip from the number of living races and plays it, for
 * as long as the game state getter returns true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Audio_Race : MonoBehaviour
{
	public AudioClip pu_loop_race_1;
	public AudioClip pu_loop_race_2;
	public AudioClip pu_loop_race_3;
	public AudioClip pu_loop_race_4;
	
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
				// Unscaled time keeps the countdown in real seconds, whatever timeScale the speed
				// bar sets.
				pr_timer -= Time.unscaledDeltaTime;
				yield return null;
			}
		
			int v_next_loop = Find_Next_Loop(Main_Script.s_partie.Get_Nbr_Race_Alive());
		
			Play_Sound(v_next_loop);
		}
	}
	
	/// <summary>
	/// Maps the race count to a clip index: 1 to 3 give 0, 4 and 5 give 1, 6 and 7 give 2, 8 gives
	/// 3; any other count falls back to 0.
	/// </summary>
	public int Find_Next_Loop(int p_nbr_race_alive)
	{
		int v_indice_sound = 0;
		
		switch(p_nbr_race_alive)
		{
			case 1:
				v_indice_sound = 0;
			break;
		
			case 2:
				v_indice_sound = 0;
			break;
		
			case 3:
				v_indice_sound = 0;
			break;
		
			case 4:
				v_indice_sound = 1;
			break;
		
			case 5:
				v_indice_sound = 1;
			break;
			
			case 6:
				v_indice_sound = 2;
			break;
			
			case 7:
				v_indice_sound = 2;
			break;
			
			case 8:
				v_indice_sound = 3;
			break;
		}
		
		return v_indice_sound;
	}
	
	public void Play_Sound(int p_indice_sound)
	{
		switch(p_indice_sound)
		{
			case 0:
				audio.clip = pu_loop_race_1;
			break;
		
			case 1:
				audio.clip = pu_loop_race_2;
			break;
			
			case 2:
				audio.clip = pu_loop_race_3;
			break;
			
			case 3:
				audio.clip = pu_loop_race_4;
			break;
		}
		
		audio.Play();
		pr_timer = 21.333f; //boucle de 21.333 secondes
	}
}
