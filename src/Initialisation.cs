using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class Initialisation : MonoBehaviour
{
	public GameObject g_gui_main_menu;

	public GameObject g_gui_sous_menu_play;

	public GameObject g_gui_sous_menu_leaderboard;

	public GameObject g_gui_sous_menu_options;

	public GameObject g_gui_sous_menu_credits;

	public AudioClip pu_audio_intro;

	public AudioClip pu_audio_menu_loop;

	public Material g_text_bbg;

	public Material g_text_wbg;

	private float pr_timer_music;

	public virtual void Start()
	{
		Debug.Log("Choix couleur : " + Main_Manager.s_mm_choix_couleur);
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(g_gui_sous_menu_play.transform);
		while (enumerator.MoveNext())
		{
			Transform child = (Transform)enumerator.Current;
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
				UnityRuntimeServices.Update(enumerator, child);
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
				UnityRuntimeServices.Update(enumerator, child);
			}
		}
		IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(g_gui_sous_menu_leaderboard.transform);
		while (enumerator2.MoveNext())
		{
			Transform child2 = (Transform)enumerator2.Current;
			if (child2.guiTexture != null)
			{
				child2.guiTexture.enabled = false;
				UnityRuntimeServices.Update(enumerator2, child2);
			}
			else if (child2.guiText != null)
			{
				child2.guiText.enabled = false;
				UnityRuntimeServices.Update(enumerator2, child2);
			}
		}
		IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator(g_gui_sous_menu_options.transform);
		while (enumerator3.MoveNext())
		{
			Transform child3 = (Transform)enumerator3.Current;
			if (child3.guiTexture != null)
			{
				child3.guiTexture.enabled = false;
				UnityRuntimeServices.Update(enumerator3, child3);
			}
			else if (child3.guiText != null)
			{
				child3.guiText.enabled = false;
				UnityRuntimeServices.Update(enumerator3, child3);
			}
		}
		IEnumerator enumerator4 = UnityRuntimeServices.GetEnumerator(g_gui_sous_menu_credits.transform);
		while (enumerator4.MoveNext())
		{
			Transform child4 = (Transform)enumerator4.Current;
			child4.guiTexture.enabled = false;
			UnityRuntimeServices.Update(enumerator4, child4);
		}
		IEnumerator enumerator5 = UnityRuntimeServices.GetEnumerator(g_gui_main_menu.transform);
		while (enumerator5.MoveNext())
		{
			Transform child5 = (Transform)enumerator5.Current;
			child5.guiTexture.enabled = true;
			UnityRuntimeServices.Update(enumerator5, child5);
		}
		if (Main_Manager.s_mm_choix_couleur == 0)
		{
			GameObject.Find("Menu_Options_GUIText_Couleur").guiText.text = "Black Skin";
			GameObject.Find("GUIText_Version").guiText.material = g_text_bbg;
		}
		else
		{
			GameObject.Find("Menu_Options_GUIText_Couleur").guiText.text = "White Skin";
			GameObject.Find("GUIText_Version").guiText.material = g_text_wbg;
		}
		StartCoroutine(Gestion_Music());
	}

	public virtual IEnumerator Gestion_Music()
	{
		audio.clip = pu_audio_intro;
		audio.Play();
		pr_timer_music = 27.428f;
		while (pr_timer_music > 0)
		{
			pr_timer_music -= Time.deltaTime;
			yield return null;
		}
		audio.clip = pu_audio_menu_loop;
		audio.Play();
	}

	public virtual void Main()
	{
	}

}
