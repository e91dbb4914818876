/*
 * Sets up the main menu scene on Start. Every GUITexture or GUIText child of the play,
 * leaderboard, options and credits submenus is hidden, and the main menu's children are shown. The
 * colour choice in Main_Manager.s_mm_choix_couleur then sets the colour label and the version
 * text's material, and the music coroutine starts. Gestion_Music plays the intro clip, waits a
 * fixed time counted in frame deltas, and then switches the same AudioSource to the menu loop.
 */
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
		// Enumerating a Transform yields its direct children only, so deeper descendants keep
		// their current visibility.
		IEnumerator enumerator_play = UnityRuntimeServices.GetEnumerator(g_gui_sous_menu_play.transform);
		while (enumerator_play.MoveNext())
		{
			Transform child = (Transform)enumerator_play.Current;
			// A child with a GUITexture takes only this branch, so any GUIText on the same child
			// is left as it was.
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
				UnityRuntimeServices.Update(enumerator_play, child);
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
				UnityRuntimeServices.Update(enumerator_play, child);
			}
		}
		IEnumerator enumerator_leaderboard = UnityRuntimeServices.GetEnumerator(g_gui_sous_menu_leaderboard.transform);
		while (enumerator_leaderboard.MoveNext())
		{
			Transform child = (Transform)enumerator_leaderboard.Current;
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
				UnityRuntimeServices.Update(enumerator_leaderboard, child);
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
				UnityRuntimeServices.Update(enumerator_leaderboard, child);
			}
		}
		IEnumerator enumerator_options = UnityRuntimeServices.GetEnumerator(g_gui_sous_menu_options.transform);
		while (enumerator_options.MoveNext())
		{
			Transform child = (Transform)enumerator_options.Current;
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
				UnityRuntimeServices.Update(enumerator_options, child);
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
				UnityRuntimeServices.Update(enumerator_options, child);
			}
		}
		IEnumerator enumerator_credits = UnityRuntimeServices.GetEnumerator(g_gui_sous_menu_credits.transform);
		while (enumerator_credits.MoveNext())
		{
			Transform child = (Transform)enumerator_credits.Current;
			// Credits children are treated as GUITexture holders only; this loop has no GUIText
			// branch.
			child.guiTexture.enabled = false;
			UnityRuntimeServices.Update(enumerator_credits, child);
		}
		IEnumerator enumerator_main_menu = UnityRuntimeServices.GetEnumerator(g_gui_main_menu.transform);
		while (enumerator_main_menu.MoveNext())
		{
			Transform child = (Transform)enumerator_main_menu.Current;
			child.guiTexture.enabled = true;
			UnityRuntimeServices.Update(enumerator_main_menu, child);
		}
		// The value 0 selects the black-skin label and material; any other value selects white.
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
		// The wait counts down by Time.deltaTime, which follows Time.timeScale, so a slowed or
		// paused game lengthens it.
		pr_timer_music = 27.428f;
		while (pr_timer_music > 0)
		{
			pr_timer_music -= Time.deltaTime;
			yield return null;
		}
		// Reassigning the clip and calling Play restarts the source with the loop clip; whether it
		// repeats depends on the AudioSource's loop setting, which is not changed here.
		audio.clip = pu_audio_menu_loop;
		audio.Play();
	}

	public virtual void Main()
	{
	}

}
