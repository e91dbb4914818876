/*
 * Handles a pause menu button identified by its GameObject name: Resume clears the pause flag,
 * Restart reloads the current scene and Main Menu loads scene index 1, while hovering swaps
 * between On and Off textures chosen by the colour scheme flag.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Menu_Pause : MonoBehaviour
{
	public Texture g_texture_bouton_On_bbg;
	public Texture g_texture_bouton_Off_bbg;

	public Texture g_texture_bouton_On_wbg;
	public Texture g_texture_bouton_Off_wbg;
	
	public void Start()
	{
		if(Main_Manager.s_mm_choix_couleur == 0)
			guiTexture.texture = g_texture_bouton_Off_bbg;
		else
			guiTexture.texture = g_texture_bouton_Off_wbg;
	}
	
	public void OnMouseDown()
	{
		switch(gameObject.name)
		{
			case "Button_Resume":
				Main_Script.s_pause = false;
			break;
			
			case "Button_Restart":
				// Restores normal speed before loading, since timeScale is global, persists across
				// scene loads and may have been changed by the speed bar.
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			break;
			
			case "Button_Main_Menu":
				Time.timeScale = 1;
				Application.LoadLevel(1);
			break;
		}
	}
	
	public void OnMouseOver()
	{
		Main_Script.s_is_cursor_over_button = true;
		
		if(Main_Manager.s_mm_choix_couleur == 0)
			guiTexture.texture = g_texture_bouton_On_bbg;
		else
			guiTexture.texture = g_texture_bouton_On_wbg;
	}
	
	public void OnMouseExit()
	{
		Main_Script.s_is_cursor_over_button = false;
		
		if(Main_Manager.s_mm_choix_couleur == 0)
			guiTexture.texture = g_texture_bouton_Off_bbg;
		else
			guiTexture.texture = g_texture_bouton_Off_wbg;
	}
}
