/*
 * Plays a button sound on the attached audio source: 0 sets the back clip, 1 the valid clip, and
 * other values replay the clip last set.
 */
using System;
using UnityEngine;

[Serializable]
public class Audio_Clic_Boutons : MonoBehaviour
{
	public AudioClip pu_fx_back;

	public AudioClip pu_fx_valid;

	public virtual void Play_Sound(int p_indice_sound)
	{
		if (p_indice_sound == 0)
		{
			audio.clip = pu_fx_back;
		}
		else if (p_indice_sound == 1)
		{
			audio.clip = pu_fx_valid;
		}
		audio.Play();
	}

	public virtual void Main()
	{
	}
}
