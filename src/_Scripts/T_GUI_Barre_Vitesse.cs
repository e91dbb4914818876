/*
 * Implements a five-button game speed selector: clicking a button whose GameObject name ends in 1
 * to 5 sets Unity's Time.timeScale to 0.25, 0.5, 1, 2 or 3 and repaints all five buttons so only
 * the chosen one shows its On texture. Hovering shows the On texture on the hovered button, and
 * leaving restores Off unless that button is the current choice. The chosen number lives in a
 * static field, so every instance of this component sees the same selection. Which of the two
 * texture sets is used depends on whether Main_Manager.s_mm_choix_couleur is 0.
 */
using System;

[Serializable]
public class T_GUI_Barre_Vitesse : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Each texture array is indexed by button number minus one, so button 1 uses element 0 and
    /// button 5 uses element 4; the handlers read indices 0 to 4, so each array needs at least five
    /// elements. The _bbg pair is used when Main_Manager.s_mm_choix_couleur is 0, the _wbg pair
    /// otherwise.
    /// </summary>
    public UnityEngine.Texture[] pu_texture_bouton_On_bbg;
    public UnityEngine.Texture[] pu_texture_bouton_Off_bbg;
    public UnityEngine.Texture[] pu_texture_bouton_On_wbg;
    public UnityEngine.Texture[] pu_texture_bouton_Off_wbg;
    /// <summary>
    /// The five speed buttons, in the same order as the texture arrays; OnMouseDown repaints all of
    /// them, so the instance that receives the click needs this array filled, not just its own
    /// texture.
    /// </summary>
    public UnityEngine.GUITexture[] pu_tab_boutons_vitesse;

    /// <summary>
    /// Selected button number, 1 to 5. It is static so that OnMouseExit on any button can tell
    /// whether that button is the selected one, even when the click was handled by another
    /// instance.
    /// </summary>
    private static int pr_vitesse_jeu;
	
	public T_GUI_Barre_Vitesse ()
	{
		// Each construction resets the shared selection to 3, which matches a timeScale of 1,
		// normal speed.
		pr_vitesse_jeu = 3;
	}
	
	/// <summary>
	/// Dispatches on this object's name; a name outside the five known ones leaves speed and
	/// textures unchanged. For example, clicking GUITexture_Barre_Vitesse_4 stores 4, sets
	/// timeScale to 2 so game time runs twice as fast, and gives element 3 the On texture while
	/// elements 0, 1, 2 and 4 get Off.
	/// </summary>
	public virtual void OnMouseDown()
	{
		string nameObj = this.gameObject.name;
		if(nameObj == "GUITexture_Barre_Vitesse_1")
		{
			pr_vitesse_jeu = 1;
			UnityEngine.Time.timeScale = 0.25f;
			// Every button is repainted, not only this one, so the previously selected button
			// loses its On texture.
			if (Main_Manager.s_mm_choix_couleur == 0 ){
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_On_bbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_bbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_bbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_bbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_bbg[4];
			}
			else {
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_On_wbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_wbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_wbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_wbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_wbg[4];
			}
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_2")
		{
			pr_vitesse_jeu = 2;
			UnityEngine.Time.timeScale = 0.5f;
			if (Main_Manager.s_mm_choix_couleur == 0 ){
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_bbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_On_bbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_bbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_bbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_bbg[4];
			}
			else {
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_wbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_On_wbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_wbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_wbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_wbg[4];
			}
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_3")
		{
			pr_vitesse_jeu = 3;
			UnityEngine.Time.timeScale = 1;
			if (Main_Manager.s_mm_choix_couleur == 0 ){
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_bbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_bbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_On_bbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_bbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_bbg[4];
			}
			else {
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_wbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_wbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_On_wbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_wbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_wbg[4];
			}
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_4")
		{
			pr_vitesse_jeu = 4;
			UnityEngine.Time.timeScale = 2;
			if (Main_Manager.s_mm_choix_couleur == 0 ){
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_bbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_bbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_bbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_On_bbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_bbg[4];
			}
			else {
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_wbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_wbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_wbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_On_wbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_wbg[4];
			}
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_5")
		{
			pr_vitesse_jeu = 5;
			// Button 5 is the fastest setting: three seconds of game time pass per real second.
			UnityEngine.Time.timeScale = 3;
			if (Main_Manager.s_mm_choix_couleur == 0 ){
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_bbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_bbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_bbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_bbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_On_bbg[4];
			}
			else {
				pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_wbg[0];
				pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_wbg[1];
				pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_Off_wbg[2];
				pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_wbg[3];
				pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_On_wbg[4];
			}
		}
    }

    /// <summary>
    /// Called each frame while the pointer is over this button; it changes only this object's own
    /// guiTexture to the On texture for its index, leaving the selection and timeScale untouched.
    /// </summary>
    public virtual void OnMouseOver()
    {
        string nameObj = this.gameObject.name;
		
		if(nameObj == "GUITexture_Barre_Vitesse_1")
		{
			if (Main_Manager.s_mm_choix_couleur == 0 )
				this.guiTexture.texture = pu_texture_bouton_On_bbg[0];
			else 
				this.guiTexture.texture = pu_texture_bouton_On_wbg[0];
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_2")
		{
			if (Main_Manager.s_mm_choix_couleur == 0 )
				this.guiTexture.texture = pu_texture_bouton_On_bbg[1];
			else 
				this.guiTexture.texture = pu_texture_bouton_On_wbg[1];
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_3")
		{
			if (Main_Manager.s_mm_choix_couleur == 0 )
				this.guiTexture.texture = pu_texture_bouton_On_bbg[2];
			else 
				this.guiTexture.texture = pu_texture_bouton_On_wbg[2];
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_4")
		{
			if (Main_Manager.s_mm_choix_couleur == 0 )
				this.guiTexture.texture = pu_texture_bouton_On_bbg[3];
			else 
				this.guiTexture.texture = pu_texture_bouton_On_wbg[3];
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_5")
		{
			if (Main_Manager.s_mm_choix_couleur == 0 )
				this.guiTexture.texture = pu_texture_bouton_On_bbg[4];
			else 
				this.guiTexture.texture = pu_texture_bouton_On_wbg[4];
		}
    }
	
	/// <summary>
	/// Undoes the hover highlight, but the pr_vitesse_jeu check keeps the On texture on the
	/// currently selected button; without it, moving the pointer off the chosen button would leave
	/// the bar showing no selection.
	/// </summary>
	public virtual void OnMouseExit()
	{
		string nameObj = this.gameObject.name;
		
		if(nameObj == "GUITexture_Barre_Vitesse_1")
		{
			if (pr_vitesse_jeu != 1)
				if (Main_Manager.s_mm_choix_couleur == 0 )
					this.guiTexture.texture = pu_texture_bouton_Off_bbg[0];
				else 
					this.guiTexture.texture = pu_texture_bouton_Off_wbg[0];
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_2")
		{
			if (pr_vitesse_jeu != 2)
				if (Main_Manager.s_mm_choix_couleur == 0 )
					this.guiTexture.texture = pu_texture_bouton_Off_bbg[1];
				else 
					this.guiTexture.texture = pu_texture_bouton_Off_wbg[1];
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_3")
		{
			if (pr_vitesse_jeu != 3)
				if (Main_Manager.s_mm_choix_couleur == 0 )
					this.guiTexture.texture = pu_texture_bouton_Off_bbg[2];
				else 
					this.guiTexture.texture = pu_texture_bouton_Off_wbg[2];
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_4")
		{
			if (pr_vitesse_jeu != 4)
				if (Main_Manager.s_mm_choix_couleur == 0 )
					this.guiTexture.texture = pu_texture_bouton_Off_bbg[3];
				else 
					this.guiTexture.texture = pu_texture_bouton_Off_wbg[3];
		}
		else if (nameObj == "GUITexture_Barre_Vitesse_5")
		{
			if (pr_vitesse_jeu != 5)
				if (Main_Manager.s_mm_choix_couleur == 0 )
					this.guiTexture.texture = pu_texture_bouton_Off_bbg[4];
				else 
					this.guiTexture.texture = pu_texture_bouton_Off_wbg[4];
		}
	}
}
