/*
 * Drives a five-button game speed bar in which each button carries this script and identifies
 * itself by its GameObject name. A click while not paused records speed level 1 to 5 in the game
 * state, sets Time.timeScale to 0.25, 0.5, 1, 2 or 3, and repaints all five buttons so only the
 * clicked one shows its On texture. Hovering lights the hovered button, and leaving restores Off
 * unless that button is the current speed. Every texture choice follows the colour scheme flag,
 * using the bbg arrays when it is 0 and the wbg arrays otherwise.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Barre_Vitesse : MonoBehaviour
{
	/// <summary>
	/// On and Off textures used when the scheme flag is 0, indexed 0 to 4 by button; each array
	/// needs at least five entries, since indices up to 4 are read.
	/// </summary>
	public Texture[] pu_texture_bouton_On_bbg;
	public Texture[] pu_texture_bouton_Off_bbg;
	
	/// <summary>
	/// Same layout, used for any other colour scheme value.
	/// </summary>
	public Texture[] pu_texture_bouton_On_wbg;
	public Texture[] pu_texture_bouton_Off_wbg;
	
	/// <summary>
	/// References to all five buttons, indexed 0 to 4 in bar order, so a click on one button can
	/// also repaint the others.
	/// </summary>
	public GUITexture[] pu_tab_boutons_vitesse; //this array will store our 5 boutons vitesse GUITexture objects
	
	/// <summary>
	/// Clicks are ignored while paused, so speed and textures stay as they are until resume.
	/// </summary>
	public void OnMouseDown()
	{
		if(Main_Script.s_pause == false)
		{
			// Dispatches on the object name; a name matching none of the five cases does nothing.
			switch(gameObject.name)
			{
				case "GUITexture_Barre_Vitesse_1":			
					Main_Script.s_partie.Set_Vitesse_Jeu(1);
					// Level 1 is quarter speed; level 3, at timeScale 1, is normal speed.
					Time.timeScale = 0.25f;
					
					// Only index 0 takes the On texture; the other four are set Off so the
					// previous selection is cleared.
					if(Main_Manager.s_mm_choix_couleur == 0)
					{
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_On_bbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_bbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_bbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_bbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_bbg[4];
					}
					else
					{
						// Same repaint, using the textures of the other colour scheme.
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_On_wbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_wbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_wbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_wbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_wbg[4];
					}
				break;
			
				case "GUITexture_Barre_Vitesse_2":			
					// Each case follows the same pattern: level n lights button index n minus 1.
					Main_Script.s_partie.Set_Vitesse_Jeu(2);
					Time.timeScale = 0.5f;
					
					if(Main_Manager.s_mm_choix_couleur == 0)
					{
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_bbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_On_bbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_bbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_bbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_bbg[4];
					}
					else
					{
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_wbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_On_wbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_wbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_wbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_wbg[4];
					}
				break;
				
				case "GUITexture_Barre_Vitesse_3":	
					Main_Script.s_partie.Set_Vitesse_Jeu(3);
					Time.timeScale = 1f;
					
					if(Main_Manager.s_mm_choix_couleur == 0)
					{
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_bbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_bbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_On_bbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_bbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_bbg[4];
					}
					else
					{
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_wbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_wbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_On_wbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_wbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_wbg[4];
					}
				break;
				
				case "GUITexture_Barre_Vitesse_4":			
					Main_Script.s_partie.Set_Vitesse_Jeu(4);
					// Level 4 doubles the speed.
					Time.timeScale = 2f;
					
					if(Main_Manager.s_mm_choix_couleur == 0)
					{
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_bbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_bbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_bbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_On_bbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_bbg[4];
					}
					else
					{
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_wbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_wbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_wbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_On_wbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_wbg[4];
					}
				break;
				
				case "GUITexture_Barre_Vitesse_5":			
					Main_Script.s_partie.Set_Vitesse_Jeu(5);
					// Level 5 is the fastest setting, three times normal speed.
					Time.timeScale = 3f;
					
					if(Main_Manager.s_mm_choix_couleur == 0)
					{
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_bbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_bbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_bbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_bbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_On_bbg[4];
					}
					else
					{
						pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_wbg[0];
						pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_wbg[1];
						pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_wbg[2];
						pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_wbg[3];
						pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_On_wbg[4];
					}
				break;
			}
		}
	}
	
	/// <summary>
	/// Runs each frame while the cursor rests on the button; it flags the cursor as over a button
	/// even while paused, but only swaps in the hover texture when not paused.
	/// </summary>
	public void OnMouseOver()
	{
		Main_Script.s_is_cursor_over_button = true;
		
		if(Main_Script.s_pause == false)
		{
			switch(gameObject.name)
			{
				// The texture index is the button number minus one.
				case "GUITexture_Barre_Vitesse_1":
					if(Main_Manager.s_mm_choix_couleur == 0)
						guiTexture.texture = pu_texture_bouton_On_bbg[0];
					else
						guiTexture.texture = pu_texture_bouton_On_wbg[0];
				break;
				
				case "GUITexture_Barre_Vitesse_2":
					if(Main_Manager.s_mm_choix_couleur == 0)
						guiTexture.texture = pu_texture_bouton_On_bbg[1];
					else
						guiTexture.texture = pu_texture_bouton_On_wbg[1];
				break;
				
				case "GUITexture_Barre_Vitesse_3":
					if(Main_Manager.s_mm_choix_couleur == 0)
						guiTexture.texture = pu_texture_bouton_On_bbg[2];
					else
						guiTexture.texture = pu_texture_bouton_On_wbg[2];
				break;
			
				case "GUITexture_Barre_Vitesse_4":
					if(Main_Manager.s_mm_choix_couleur == 0)
						guiTexture.texture = pu_texture_bouton_On_bbg[3];
					else
						guiTexture.texture = pu_texture_bouton_On_wbg[3];
				break;
			
				case "GUITexture_Barre_Vitesse_5":
					if(Main_Manager.s_mm_choix_couleur == 0)
						guiTexture.texture = pu_texture_bouton_On_bbg[4];
					else
						guiTexture.texture = pu_texture_bouton_On_wbg[4];
				break;
			}
		}
	}
	
	/// <summary>
	/// Clears the over-button flag, then restores Off unless this button matches the stored speed,
	/// so the active button stays lit; for example, leaving button 3 while the speed is 3 keeps its
	/// On texture.
	/// </summary>
	public void OnMouseExit()
	{
		Main_Script.s_is_cursor_over_button = false;
		
		// While paused, the texture is left as it is.
		if(Main_Script.s_pause == false)
		{
			switch(gameObject.name)
			{
				case "GUITexture_Barre_Vitesse_1":
					if(Main_Script.s_partie.Get_Vitesse_Jeu() != 1)
					{
						if(Main_Manager.s_mm_choix_couleur == 0)
							guiTexture.texture = pu_texture_bouton_Off_bbg[0];
						else
							guiTexture.texture = pu_texture_bouton_Off_wbg[0];
					}
				break;
				
				case "GUITexture_Barre_Vitesse_2":
					if(Main_Script.s_partie.Get_Vitesse_Jeu() != 2)
					{
						if(Main_Manager.s_mm_choix_couleur == 0)
							guiTexture.texture = pu_texture_bouton_Off_bbg[1];
						else
							guiTexture.texture = pu_texture_bouton_Off_wbg[1];
					}
				break;
				
				case "GUITexture_Barre_Vitesse_3":
					if(Main_Script.s_partie.Get_Vitesse_Jeu() != 3)
					{
						if(Main_Manager.s_mm_choix_couleur == 0)
							guiTexture.texture = pu_texture_bouton_Off_bbg[2];
						else
							guiTexture.texture = pu_texture_bouton_Off_wbg[2];
					}
				break;
			
				case "GUITexture_Barre_Vitesse_4":
					if(Main_Script.s_partie.Get_Vitesse_Jeu() != 4)
					{
						if(Main_Manager.s_mm_choix_couleur == 0)
							guiTexture.texture = pu_texture_bouton_Off_bbg[3];
						else
							guiTexture.texture = pu_texture_bouton_Off_wbg[3];
					}
				break;
			
				case "GUITexture_Barre_Vitesse_5":
					if(Main_Script.s_partie.Get_Vitesse_Jeu() != 5)
					{
						if(Main_Manager.s_mm_choix_couleur == 0)
							guiTexture.texture = pu_texture_bouton_Off_bbg[4];
						else
							guiTexture.texture = pu_texture_bouton_Off_wbg[4];
					}
				break;
			}
		}
	}
}
