/*
 * Plays the repulse clip for index 0 or the attract clip for index 1; any other index replays
 * whatever clip is already set.
 */
using UnityEngine;

[System.Serializable]
public class Audio_Clic_Avatar : MonoBehaviour
{
	public AudioClip pu_fx_repulse;
	public AudioClip pu_fx_attract;
	
	public void Play_Sound(int p_indice_sound/*0-repulse | 1-attract*/)
	{
		switch(p_indice_sound)
		{
			case 0:
				audio.clip = pu_fx_repulse;
			break;
		
			case 1:
				audio.clip = pu_fx_attract;
			break;
		}
		
		audio.Play();
	}
}
