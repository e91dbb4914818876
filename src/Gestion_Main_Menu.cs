/*
 * On Start, copies the inspector-assigned leaderboard texts and mode and credit textures into
 * static fields, so other code can reach them through the class without a reference to this
 * instance. It also resets the menu state. Until Start has run, the static arrays keep their
 * earlier values, which are null on first load.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Gestion_Main_Menu : MonoBehaviour
{
	public GUIText[] pu_tab_guitext_leaderboard_rang;

	public GUIText[] pu_tab_guitext_leaderboard_score;

	public Texture[] pu_tab_texture_mode_bbg;

	public Texture[] pu_tab_texture_mode_wbg;

	public Texture[] pu_tab_texture_credits_image;

	[NonSerialized]
	public static GUIText[] s_tab_guitext_leaderboard_rang;

	[NonSerialized]
	public static GUIText[] s_tab_guitext_leaderboard_score;

	[NonSerialized]
	public static Texture[] s_tab_texture_mode_bbg;

	[NonSerialized]
	public static Texture[] s_tab_texture_mode_wbg;

	[NonSerialized]
	public static Texture[] s_tab_texture_credits_image;

	[NonSerialized]
	public static int s_id_mode;

	[NonSerialized]
	public static int s_page_credit;

	public virtual void Start()
	{
		s_tab_guitext_leaderboard_rang = pu_tab_guitext_leaderboard_rang;
		s_tab_guitext_leaderboard_score = pu_tab_guitext_leaderboard_score;
		s_tab_texture_mode_bbg = pu_tab_texture_mode_bbg;
		s_tab_texture_mode_wbg = pu_tab_texture_mode_wbg;
		s_tab_texture_credits_image = pu_tab_texture_credits_image;
		// The menu's mode id starts at 1 here, while Main_Manager.s_mm_choix_mode starts at 0.
		s_id_mode = 1;
		s_page_credit = 0;
	}

	public virtual void Main()
	{
	}

}
