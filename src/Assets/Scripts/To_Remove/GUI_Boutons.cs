/*
 * Runs a menu screen from buttons that each carry this component. Hovering swaps the button's
 * GUITexture between On and Off textures chosen by Main_Manager.s_mm_choix_couleur, and a click
 * acts on the GameObject's own name. A panel is shown by enabling the GUITexture or GUIText of
 * each direct child of its parent object and disabling those of the other panels. Mode, credits
 * page and pending skin are static fields on Main_Manager and Gestion_Main_Menu, so all button
 * instances share them. Leaderboard rows are filled by a coroutine that parses an XML text asset
 * for the current mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class GUI_Boutons : MonoBehaviour
{
	/// <summary>
	/// The _bbg pair is used when the committed skin is 0 and the _wbg pair for any other value.
	/// </summary>
	public Texture g_texture_bouton_On_bbg;
	public Texture g_texture_bouton_Off_bbg;
	public Texture g_texture_bouton_On_wbg;
	public Texture g_texture_bouton_Off_wbg;
	
	/// <summary>
	/// Only direct children of these objects are toggled by the display methods, since foreach over
	/// a Transform does not descend further.
	/// </summary>
	public GameObject g_gui_main_menu;
	public GameObject g_gui_sous_menu_play;
	public GameObject g_gui_sous_menu_leaderboard;
	public GameObject g_gui_sous_menu_options;
	public GameObject g_gui_sous_menu_credits;
	
	public virtual void Start()
	{
		if (Main_Manager.s_mm_choix_couleur == 0)
		{
			GetComponent<GUITexture>().texture = g_texture_bouton_Off_bbg;
		}
		else
		{
			GetComponent<GUITexture>().texture = g_texture_bouton_Off_wbg;
		}
	}
	
	public virtual void OnMouseDown()
	{
		// The action is chosen by the object's name, so a renamed button matches no branch and
		// does nothing.
		var v_choix = gameObject.name;
		if (v_choix == "Button_Play")
		{
			Affichage_Play();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Tutorial")
		{
			Application.LoadLevel(2);
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Achievements")
		{
			Affichage_Achievements();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Leaderboard")
		{
			Affichage_Leaderboard();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Options")
		{
			Affichage_Options();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Credits")
		{
			Affichage_Credits();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Quit_Game")
		{
			Application.Quit();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Back")
		{
			// Back plays clip 0 and every other button plays clip 1, through the
			// Audio_Clic_Boutons on GO_Audio_Clic, which must exist in the scene.
			Retour_Menu();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(0);
		}
		else if (v_choix == "Button_Arrow_Right")
		{
			Next_Leaderboard();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Arrow_Left")
		{
			Previous_Leaderboard();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Arrow_Right_Option")
		{
			// Both option arrows call the same toggle because there are only two skins.
			Change_Couleur();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Arrow_Left_Option")
		{
			Change_Couleur();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Valid_Option")
		{
			// The skin picked with the arrows becomes the committed one only here. Leaving through
			// Back keeps the old committed skin. Reloading level 1 lets the new instances' Start
			// pick textures for the new skin.
			Main_Manager.s_mm_choix_couleur = Main_Manager.s_mm_choix_couleur_tmp;
			Debug.Log(RuntimeServices.op_Addition("Choix couleur Valid : ", Main_Manager.s_mm_choix_couleur));
			Application.LoadLevel(1);
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Arrow_Right_Credits")
		{
			Change_Page_Credits();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
		else if (v_choix == "Button_Arrow_Left_Credits")
		{
			Change_Page_Credits();
			((Audio_Clic_Boutons)(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons)))).Play_Sound(1);
		}
	}
	
	/// <summary>
	/// Unity calls this on every frame while the pointer is over the button. The skin is read each
	/// time, so the texture always follows the committed value.
	/// </summary>
	public virtual void OnMouseOver()
	{
		if (Main_Manager.s_mm_choix_couleur == 0)
		{
			GetComponent<GUITexture>().texture = g_texture_bouton_On_bbg;
		}
		else
		{
			GetComponent<GUITexture>().texture = g_texture_bouton_On_wbg;
		}
	}
	
	public virtual void OnMouseExit()
	{
		if (Main_Manager.s_mm_choix_couleur == 0)
		{
			GetComponent<GUITexture>().texture = g_texture_bouton_Off_bbg;
		}
		else
		{
			GetComponent<GUITexture>().texture = g_texture_bouton_Off_wbg;
		}
	}
	
	/// <summary>
	/// Shows the play panel and hides the others. For the play, leaderboard and options panels, a
	/// child's GUITexture is toggled if it has one, otherwise its GUIText. Credits and main-menu
	/// children are reached through guiTexture without a check, so each of those children must
	/// carry a GUITexture.
	/// </summary>
	public virtual void Affichage_Play()
	{
		foreach (Transform child in g_gui_sous_menu_play.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = true;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = true;
			}
		}
		foreach (Transform child in g_gui_sous_menu_leaderboard.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_options.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_credits.transform)
		{
			child.guiTexture.enabled = false;
		}
		foreach (Transform child in g_gui_main_menu.transform)
		{
			child.guiTexture.enabled = false;
		}
	}
	
	public virtual void Affichage_Achievements()
	{
	}
	
	/// <summary>
	/// Does the same panel switch as Affichage_Play, with the leaderboard panel shown. It then
	/// resets the mode to 1, so opening the leaderboard always starts on the first mode.
	/// </summary>
	public virtual void Affichage_Leaderboard()
	{
		// Affichage du tableau
		foreach (Transform child in g_gui_sous_menu_play.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_leaderboard.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = true;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = true;
			}
		}
		foreach (Transform child in g_gui_sous_menu_options.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_credits.transform)
		{
			child.guiTexture.enabled = false;
		}
		foreach (Transform child in g_gui_main_menu.transform)
		{
			child.guiTexture.enabled = false;
		}
		// Recuperation data
		Gestion_Main_Menu.s_id_mode = 1;
		// Until the coroutine has run, the rows keep whatever text they showed before.
		StartCoroutine_Auto(Recup_Data());
	}
	
	/// <summary>
	/// Loads the asset named Leaderboard_Mode_ plus the mode number, for example Leaderboard_Mode_3
	/// for mode 3. If no such asset exists, the rows stay unchanged.
	/// </summary>
	public virtual IEnumerator Recup_Data()
	{
		// Recup data
		TextAsset v_asset = (TextAsset)Resources.Load(RuntimeServices.op_Addition("Leaderboard_Mode_", Gestion_Main_Menu.s_id_mode));
		// Yielding a plain object suspends the coroutine for one frame before parsing.
		yield return v_asset;
		if (v_asset != null)
		{
			XmlTextReader v_reader = new XmlTextReader(new System.IO.StringReader(v_asset.text));
			// With no resolver set, external DTDs or entities that the file references are not
			// fetched.
			v_reader.XmlResolver = null;
			while (v_reader.Read())
			{
				if (v_reader.Name == "Info")
				{
					// Rang is 1-based: Rang 1 fills index 0 of both arrays, so each Rang must lie
					// between 1 and the array length. Score is parsed to an integer and turned
					// back into text, so its integer form is shown.
					Gestion_Main_Menu.s_tab_guitext_leaderboard_rang[UnityBuiltins.parseInt(v_reader.GetAttribute("Rang")) - 1].text = v_reader.GetAttribute("Pseudo");
					Gestion_Main_Menu.s_tab_guitext_leaderboard_score[UnityBuiltins.parseInt(v_reader.GetAttribute("Rang")) - 1].text = RuntimeServices.op_Addition(string.Empty, UnityBuiltins.parseInt(v_reader.GetAttribute("Score")));
				}
			}
		}
		yield break;
	}
	
	public virtual void Affichage_Options()
	{
		foreach (Transform child in g_gui_sous_menu_play.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_leaderboard.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_options.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = true;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = true;
			}
		}
		foreach (Transform child in g_gui_sous_menu_credits.transform)
		{
			child.guiTexture.enabled = false;
		}
		foreach (Transform child in g_gui_main_menu.transform)
		{
			child.guiTexture.enabled = false;
		}
	}
	
	public virtual void Affichage_Credits()
	{
		foreach (Transform child in g_gui_sous_menu_play.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_leaderboard.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_options.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_credits.transform)
		{
			child.guiTexture.enabled = true;
		}
		foreach (Transform child in g_gui_main_menu.transform)
		{
			child.guiTexture.enabled = false;
		}
	}
	
	public virtual void Retour_Menu()
	{
		foreach (Transform child in g_gui_sous_menu_play.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_leaderboard.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_options.transform)
		{
			if (child.guiTexture != null)
			{
				child.guiTexture.enabled = false;
			}
			else if (child.guiText != null)
			{
				child.guiText.enabled = false;
			}
		}
		foreach (Transform child in g_gui_sous_menu_credits.transform)
		{
			child.guiTexture.enabled = false;
		}
		foreach (Transform child in g_gui_main_menu.transform)
		{
			child.guiTexture.enabled = true;
		}
	}
	
	/// <summary>
	/// Moves the mode forward through 1 to 8. For example, 8 becomes 9 and is reset to 1. The
	/// header texture comes from the committed skin's array at index mode minus 1, so each array
	/// needs eight entries. The rows are then reloaded for the new mode.
	/// </summary>
	public virtual void Next_Leaderboard()
	{
		Gestion_Main_Menu.s_id_mode++;
		if (Gestion_Main_Menu.s_id_mode > 8)
		{
			Gestion_Main_Menu.s_id_mode = 1;
		}
		if (Main_Manager.s_mm_choix_couleur == 0)
		{
			GameObject.Find("Menu_Leaderboard_Mode").GetComponent<GUITexture>().texture = Gestion_Main_Menu.s_tab_texture_mode_bbg[Gestion_Main_Menu.s_id_mode - 1];
		}
		else
		{
			GameObject.Find("Menu_Leaderboard_Mode").GetComponent<GUITexture>().texture = Gestion_Main_Menu.s_tab_texture_mode_wbg[Gestion_Main_Menu.s_id_mode - 1];
		}
		StartCoroutine_Auto(Recup_Data());
	}
	
	/// <summary>
	/// Mode 1 becomes 0 and wraps to 8, which selects texture index 7.
	/// </summary>
	public virtual void Previous_Leaderboard()
	{
		Gestion_Main_Menu.s_id_mode--;
		if (Gestion_Main_Menu.s_id_mode < 1)
		{
			Gestion_Main_Menu.s_id_mode = 8;
		}
		if (Main_Manager.s_mm_choix_couleur == 0)
		{
			GameObject.Find("Menu_Leaderboard_Mode").GetComponent<GUITexture>().texture = Gestion_Main_Menu.s_tab_texture_mode_bbg[Gestion_Main_Menu.s_id_mode - 1];
		}
		else
		{
			GameObject.Find("Menu_Leaderboard_Mode").GetComponent<GUITexture>().texture = Gestion_Main_Menu.s_tab_texture_mode_wbg[Gestion_Main_Menu.s_id_mode - 1];
		}
		StartCoroutine_Auto(Recup_Data());
	}
	
	/// <summary>
	/// Flips only the pending skin, and any value other than 0 becomes 0. Button textures keep the
	/// committed skin until Button_Valid_Option copies the pending value over.
	/// </summary>
	public virtual void Change_Couleur()
	{
		if (Main_Manager.s_mm_choix_couleur_tmp == 0)
		{
			Main_Manager.s_mm_choix_couleur_tmp = 1;
			GameObject.Find("Menu_Options_GUIText_Couleur").GetComponent<GUIText>().text = "White Skin";
		}
		else
		{
			Main_Manager.s_mm_choix_couleur_tmp = 0;
			GameObject.Find("Menu_Options_GUIText_Couleur").GetComponent<GUIText>().text = "Black Skin";
		}
	}
	
	/// <summary>
	/// Flips s_page_credit between 0 and 1 and picks the image by committed skin. With skin 0, page
	/// 1 shows index 1 and page 0 shows index 0. With any other skin, page 1 shows index 2 and page
	/// 0 shows index 3.
	/// </summary>
	public virtual void Change_Page_Credits()
	{
		if (Main_Manager.s_mm_choix_couleur == 0)
		{
			if (Gestion_Main_Menu.s_page_credit == 0)
			{
				Gestion_Main_Menu.s_page_credit = 1;
				GameObject.Find("Menu_Credits_Image").GetComponent<GUITexture>().texture = Gestion_Main_Menu.s_tab_texture_credits_image[1];
			}
			else
			{
				Gestion_Main_Menu.s_page_credit = 0;
				GameObject.Find("Menu_Credits_Image").GetComponent<GUITexture>().texture = Gestion_Main_Menu.s_tab_texture_credits_image[0];
			}
		}
		else
		{
			if (Gestion_Main_Menu.s_page_credit == 0)
			{
				Gestion_Main_Menu.s_page_credit = 1;
				GameObject.Find("Menu_Credits_Image").GetComponent<GUITexture>().texture = Gestion_Main_Menu.s_tab_texture_credits_image[2];
			}
			else
			{
				Gestion_Main_Menu.s_page_credit = 0;
				GameObject.Find("Menu_Credits_Image").GetComponent<GUITexture>().texture = Gestion_Main_Menu.s_tab_texture_credits_image[3];
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
