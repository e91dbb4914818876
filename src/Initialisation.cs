using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using UnityObject = UnityEngine.Object;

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
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((object)g_gui_sous_menu_play.transform);
		while (enumerator.MoveNext())
		{
			Transform child = (Transform)enumerator.Current;
			if ((UnityObject)child.guiTexture != (UnityObject)null)
			{
				child.guiTexture.enabled = false;
				UnityRuntimeServices.Update(enumerator, (object)child);
			}
			else if ((UnityObject)child.guiText != (UnityObject)null)
			{
				child.guiText.enabled = false;
				UnityRuntimeServices.Update(enumerator, (object)child);
			}
		}
		IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator((object)g_gui_sous_menu_leaderboard.transform);
		while (enumerator2.MoveNext())
		{
			Transform child2 = (Transform)enumerator2.Current;
			if ((UnityObject)child2.guiTexture != (UnityObject)null)
			{
				child2.guiTexture.enabled = false;
				UnityRuntimeServices.Update(enumerator2, (object)child2);
			}
			else if ((UnityObject)child2.guiText != (UnityObject)null)
			{
				child2.guiText.enabled = false;
				UnityRuntimeServices.Update(enumerator2, (object)child2);
			}
		}
		IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator((object)g_gui_sous_menu_options.transform);
		while (enumerator3.MoveNext())
		{
			Transform child3 = (Transform)enumerator3.Current;
			if ((UnityObject)child3.guiTexture != (UnityObject)null)
			{
				child3.guiTexture.enabled = false;
				UnityRuntimeServices.Update(enumerator3, (object)child3);
			}
			else if ((UnityObject)child3.guiText != (UnityObject)null)
			{
				child3.guiText.enabled = false;
				UnityRuntimeServices.Update(enumerator3, (object)child3);
			}
		}
		IEnumerator enumerator4 = UnityRuntimeServices.GetEnumerator((object)g_gui_sous_menu_credits.transform);
		while (enumerator4.MoveNext())
		{
			Transform child4 = (Transform)enumerator4.Current;
			child4.guiTexture.enabled = false;
			UnityRuntimeServices.Update(enumerator4, (object)child4);
		}
		IEnumerator enumerator5 = UnityRuntimeServices.GetEnumerator((object)g_gui_main_menu.transform);
		while (enumerator5.MoveNext())
		{
			Transform child5 = (Transform)enumerator5.Current;
			child5.guiTexture.enabled = true;
			UnityRuntimeServices.Update(enumerator5, (object)child5);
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
		return;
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
		return;
	}

}
