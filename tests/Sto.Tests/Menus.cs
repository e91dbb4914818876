/*
 * Checks the intro (level 0) and the main menu (level 1) through the same harness. Waits, pointer
 * hovers, clicks, axes and buttons drive the menu, and the tests read which textures and texts are
 * shown, the sounds on the screen lines, the loaded level and the static choices on Main_Manager
 * and Save_Data. Inside the menu, panels switch by hiding and showing GUI objects in the one
 * level, while the tutorial, a game start, a validated option and the start button load a level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Menus : Test_Sto
{
	[Fact]
	public void Intro_montre_ses_51_images_puis_charge_le_menu()
	{
		// Mode 2 and colour 1 are set before the intro, yet after it both choices read 0.
		Demarrer(0, 2, 1);
		// At 7.4 s the intro is still running; by 7.6 s it has shown all 51 images, ending on
		// intro_50, and loaded level 1.
		Jouer("wait 7.4");
		Assert.Equal(0, Application.loadedLevel);
		Jouer("wait 0.2");
		Assert.Equal(51, Ecran("GUITexture_Intro: texture intro_").Length);
		Assert.Equal("GUITexture_Intro: texture intro_50", Ecran("GUITexture_Intro")[50]);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, Main_Manager.s_mm_choix_mode);
		Assert.Equal(0, Main_Manager.s_mm_choix_couleur);
	}

	[Fact]
	public void Menu_principal_s_ouvre_seul_dans_son_skin_avec_la_musique()
	{
		// Only the main panel is shown at first; the other panels' objects exist but are hidden,
		// and the black skin uses the bbg materials.
		Demarrer(1);
		Jouer("wait 0.1");
		Assert.True(Objet("Button_Play").guiTexture.enabled);
		Assert.False(Objet("Button_Mode_1").guiTexture.enabled);
		Assert.False(Objet("GUIText_Rang_1").guiText.enabled);
		Assert.False(Objet("Menu_Options_GUIText_Couleur").guiText.enabled);
		Assert.False(Objet("Menu_Credits_Image").guiTexture.enabled);
		Assert.Equal("Black Skin", Objet("Menu_Options_GUIText_Couleur").guiText.text);
		Assert.Equal("texte_bbg", Objet("GUIText_Version").guiText.material.name);
		Assert.Single(Ecran("Initialisation: plays musique_intro"));
		// The intro music plays first; the menu music starts between 27.3 and 27.5 s.
		Jouer("wait 27.2");
		Assert.Empty(Ecran("plays musique_menu"));
		Jouer("wait 0.2");
		Assert.Single(Ecran("Initialisation: plays musique_menu"));
	}

	[Fact]
	public void Boutons_du_menu_survol_clic_et_son()
	{
		Demarrer(1);
		// Hovering swaps a button to its on image, and leaving swaps it back to off.
		Jouer("wait 0.1", "over Button_Options", "wait 0.02");
		Assert.Equal("Button_Options_on_bbg", Texture_De("Button_Options"));
		Jouer("exit");
		Assert.Equal("Button_Options_off_bbg", Texture_De("Button_Options"));
		// Play shows the mode panel with the valid sound; Back returns with the back sound.
		Jouer("over Button_Play", "click");
		Assert.True(Objet("Button_Mode_1").guiTexture.enabled);
		Assert.False(Objet("Button_Play").guiTexture.enabled);
		Assert.Single(Ecran("GO_Audio_Clic: plays fx_valid"));
		Jouer("over Button_Back", "click");
		Assert.True(Objet("Button_Play").guiTexture.enabled);
		Assert.False(Objet("Button_Mode_1").guiTexture.enabled);
		Assert.Single(Ecran("GO_Audio_Clic: plays fx_back"));
		// Achievements plays the valid sound but keeps the main panel and level 1; Quit asks the
		// application to quit, with the third valid sound.
		Jouer("over Button_Achievements", "click");
		Assert.Equal(2, Ecran("GO_Audio_Clic: plays fx_valid").Length);
		Assert.True(Objet("Button_Play").guiTexture.enabled);
		Assert.Equal(1, Application.loadedLevel);
		Jouer("over Button_Quit_Game", "click");
		Assert.True(Application.quitRequested);
		Assert.Equal(3, Ecran("GO_Audio_Clic: plays fx_valid").Length);

		// A new start resets the screen capture, so the tutorial's valid sound counts alone; it
		// loads level 2.
		Demarrer(1);
		Jouer("wait 0.1", "over Button_Tutorial", "click");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Single(Ecran("GO_Audio_Clic: plays fx_valid"));
	}

	[Fact]
	public void Leaderboard_montre_les_rangs_du_mode_1_puis_du_suivant()
	{
		Demarrer(1);
		// The leaderboard opens on mode 1 with ranks 1 to 5, names and scores; the right arrow
		// turns to the second mode, whose image index is 1.
		Jouer("wait 0.1", "over Button_Leaderboard", "click");
		Assert.True(Objet("GUIText_Rang_1").guiText.enabled);
		Assert.Equal(new[] { "Ines", "Theo", "Jade", "Leon", "Zoe" }, new[] { 1, 2, 3, 4, 5 }.Select(i => Objet("GUIText_Rang_" + i).guiText.text));
		Assert.Equal(new[] { "5000", "4300", "3600", "2900", "1200" }, new[] { 1, 2, 3, 4, 5 }.Select(i => Objet("GUIText_Score_" + i).guiText.text));
		Jouer("over Button_Arrow_Right", "click");
		Assert.Equal("mode_bbg_1", Texture_De("Menu_Leaderboard_Mode"));
		Assert.Equal("Leon", Objet("GUIText_Rang_1").guiText.text);
		Assert.Equal("10700", Objet("GUIText_Score_1").guiText.text);
	}

	[Fact]
	public void Leaderboard_fait_le_tour_de_1_a_8_et_de_8_a_1()
	{
		Demarrer(1);
		// The left arrow from the first mode wraps to the eighth, image index 7, and right from
		// there wraps back to index 0.
		Jouer("wait 0.1", "over Button_Leaderboard", "click", "over Button_Arrow_Left", "click");
		Assert.Equal("mode_bbg_7", Texture_De("Menu_Leaderboard_Mode"));
		Assert.Equal("Nino", Objet("GUIText_Rang_1").guiText.text);
		Assert.Equal("Remi", Objet("GUIText_Rang_5").guiText.text);
		Jouer("over Button_Arrow_Right", "click");
		Assert.Equal("mode_bbg_0", Texture_De("Menu_Leaderboard_Mode"));
		Assert.Equal("Ines", Objet("GUIText_Rang_1").guiText.text);
	}

	[Fact]
	public void Options_changent_le_skin_et_rechargent_le_menu()
	{
		Demarrer(1);
		// The two skins cycle: right from black gives white, left gives black, and a second left
		// click gives white again.
		Jouer("wait 0.1", "over Button_Options", "click", "over Button_Arrow_Right_Option", "click");
		Assert.Equal("White Skin", Objet("Menu_Options_GUIText_Couleur").guiText.text);
		Jouer("over Button_Arrow_Left_Option", "click");
		Assert.Equal("Black Skin", Objet("Menu_Options_GUIText_Couleur").guiText.text);
		// Valid stores colour 1 and reloads the menu, which plays the intro music a second time
		// and draws every element with its wbg image or material.
		Jouer("click", "over Button_Valid_Option", "click", "wait 0.04");
		Assert.Equal(1, Main_Manager.s_mm_choix_couleur);
		Assert.Equal("White Skin", Objet("Menu_Options_GUIText_Couleur").guiText.text);
		Assert.Equal("Button_Play_off_wbg", Texture_De("Button_Play"));
		Assert.Equal("texte_wbg", Objet("GUIText_Version").guiText.material.name);
		Assert.Equal("texte_wbg", Objet("GUIText_Titre").guiText.material.name);
		Assert.Equal("fond_menu_wbg", Texture_De("GUITexture_Fond"));
		Assert.Equal(2, Ecran("Initialisation: plays musique_intro").Length);
	}

	[Fact]
	public void Credits_tournent_leur_page()
	{
		Demarrer(1);
		Jouer("wait 0.1", "over Button_Credits", "click");
		Assert.True(Objet("Menu_Credits_Image").guiTexture.enabled);
		Assert.False(Objet("Button_Play").guiTexture.enabled);
		// Credit pages turn with the arrows, between credits_0 and credits_1.
		Jouer("over Button_Arrow_Right_Credits", "click");
		Assert.Equal("credits_1", Texture_De("Menu_Credits_Image"));
		Jouer("over Button_Arrow_Left_Credits", "click");
		Assert.Equal("credits_0", Texture_De("Menu_Credits_Image"));
	}

	[Fact]
	public void Choix_du_mode_indice_et_lancement()
	{
		Demarrer(1);
		// Hovering a mode button writes its hint, SKIRMISH for the second, and leaving clears it.
		Jouer("wait 0.1", "over Button_Play", "click", "over Button_Mode_2", "wait 0.02");
		Assert.StartsWith("SKIRMISH\n", Objet("GUIText_Hint").guiText.text);
		Jouer("exit");
		Assert.Equal("", Objet("GUIText_Hint").guiText.text);
		// Mode 5 is refused with NOT AVAILABLE YET and the back sound, and level 1 stays loaded.
		Jouer("over Button_Mode_5", "click");
		Assert.EndsWith("NOT AVAILABLE YET", Objet("GUIText_Hint").guiText.text);
		Assert.Single(Ecran("GO_Audio_Clic: plays fx_back"));
		Assert.Equal(1, Application.loadedLevel);
		// Button n sets mode n − 1, so button 2 starts level 3 in mode 1; its valid sound is the
		// second, after Play's.
		Jouer("over Button_Mode_2", "click");
		Assert.Equal(2, Ecran("GO_Audio_Clic: plays fx_valid").Length);
		Assert.Equal(1, Main_Manager.s_mm_choix_mode);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1, Partie.Get_ID_Mode());
	}

	[Fact]
	public void Nombre_de_cellules_change_a_la_croix_et_start_recharge()
	{
		Demarrer(1);
		// Kept before the reload so the menu object can be checked as destroyed afterwards.
		GameObject v_menu = Objet("Initialisation");
		// Each held press of the cross moves the cell count by one; the axis goes back to 0
		// between presses.
		Jouer("wait 0.1", "axis Up_Down_Cross 1", "wait 0.1");
		Assert.Equal("Nombre de Cellules initiales : 2", Objet("GUIText_Nbr_Cellules").guiText.text);
		Jouer("axis Up_Down_Cross 0", "wait 0.02", "axis Up_Down_Cross -1", "wait 0.1");
		Assert.Equal(1, Save_Data.s_nbr_cellule_initiales);
		// The start button reloads level 1.
		Jouer("axis Up_Down_Cross 0", "button ButtonStart");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(v_menu == null);
	}

	[Fact]
	public void Nombre_de_cellules_reste_entre_1_et_9()
	{
		Demarrer(1);
		// The count stays at 1 going down and stops at 9 after ten presses up, with the text
		// showing 9.
		Jouer("wait 0.1", "axis Up_Down_Cross -1", "wait 0.1");
		Assert.Equal(1, Save_Data.s_nbr_cellule_initiales);
		for (int i = 0; i < 10; i++)
			Jouer("axis Up_Down_Cross 1", "wait 0.04", "axis Up_Down_Cross 0", "wait 0.04");
		Assert.Equal(9, Save_Data.s_nbr_cellule_initiales);
		Assert.Equal("Nombre de Cellules initiales : 9", Objet("GUIText_Nbr_Cellules").guiText.text);
	}
}
