/*
 * A persistent manager that stays alive across scene loads and holds the static mode and colour
 * choices read and written by the menu scripts. Start runs Game_Launch, which waits for the
 * frame-by-frame intro animation to finish and then loads scene 1.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using UnityObject = UnityEngine.Object;

[System.Serializable]
public class Main_Manager : MonoBehaviour
{
	public GUITexture pu_guitexture_intro_anim;

	public Texture[] pu_tab_texture_anim;

	[NonSerialized]
	public static bool s_manager_principal_main_loop;

	[NonSerialized]
	public static int s_mm_choix_mode;

	[NonSerialized]
	public static int s_mm_choix_couleur;

	[NonSerialized]
	public static int s_mm_choix_couleur_tmp;

	public virtual void Awake()
	{
		// Keeping this object alive across LoadLevel calls preserves it and its running coroutine.
		UnityObject.DontDestroyOnLoad(transform.gameObject);
		s_manager_principal_main_loop = true;
		s_mm_choix_mode = 0;
		s_mm_choix_couleur = 0;
		s_mm_choix_couleur_tmp = 0;
	}

	public virtual void Start()
	{
		StartCoroutine_Auto(Game_Launch());
	}

	public virtual IEnumerator Game_Launch()
	{
		yield return StartCoroutine(Animation_Intro());
		Application.LoadLevel(1);
	}

	public virtual IEnumerator Animation_Intro()
	{
		bool v_is_animation_done = false;
		int v_id_anim = 0;
		float v_timer_anim = 0;
		while (!v_is_animation_done)
		{
			v_timer_anim += Time.deltaTime;
			// Frame n appears once 0.15 × n seconds have passed: frame 0 on the first tick, frame
			// 1 after 0.15 s and frame 50 after 7.5 s. At most one frame advances per tick.
			if (v_timer_anim > 0.15f * v_id_anim)
			{
				pu_guitexture_intro_anim.texture = pu_tab_texture_anim[v_id_anim];
				v_id_anim++;
			}
			// The loop ends after index 50 has been shown, so pu_tab_texture_anim needs at least
			// 51 entries.
			if (v_id_anim > 50)
			{
				v_is_animation_done = true;
			}
			yield return null;
		}
	}

	public virtual void Main()
	{
	}
}
