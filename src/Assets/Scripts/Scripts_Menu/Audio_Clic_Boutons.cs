using System;
using UnityEngine;

[Serializable]
public class Audio_Clic_Boutons : MonoBehaviour
{
	public AudioClip pu_fx_back;

	public AudioClip pu_fx_valid;

	public virtual void Play_Sound(int p_indice_sound)
	{
		int v_indice = p_indice_sound;
		if (v_indice == 0)
		{
			audio.clip = pu_fx_back;
		}
		else if (v_indice == 1)
		{
			audio.clip = pu_fx_valid;
		}
		audio.Play();
	}

	public virtual void Main()
	{
	}
}
