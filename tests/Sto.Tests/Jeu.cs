/*
 * Plays the game level (level 3) through the shared harness and checks its rules from outside.
 * Each test builds the level with Demarrer, drives it with typed waits, keys, pointer moves and
 * clicks, then reads the result through Partie's getters, named scene objects and the captured
 * screen lines. Several tests also set a timer or a value on Partie or on a being directly, so the
 * next frames act on it at once. Demarrer replaces the screen capture each time, so screen counts
 * cover only the latest start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Jeu : Test_Sto
{
	/// <summary>
	/// Counts the scene's objects whose name matches exactly, so clones must be asked for under
	/// their clone name, as with Mur(Clone).
	/// </summary>
	static int Nombre_De(string p_nom)
	{
		return PlayerLoop.Objects.Count(o => o.name == p_nom);
	}

	[Fact]
	public void Partie_demarre_dans_son_mode()
	{
		// Mode 0 starts with two species, one being each, and a multiplier of 1; the wait lets the
		// level run its first frames.
		Demarrer(3, 0);
		Jouer("wait 0.1");
		Assert.Equal(2, Partie.Get_Nbr_Race_Alive());
		Assert.Equal(2, Partie.Get_Tab_Etre().Count);
		Assert.Equal(24, Nombre_De("Mur(Clone)"));
		Assert.Equal("4 : 59", Objet("GUIText_Temps_Restant").guiText.text);
		Assert.Equal("1", Objet("GUIText_Multiplicateur").guiText.text);
		Assert.Equal("mode_bbg_0", Texture_De("GUITexture_Mode"));

		Demarrer(3, 1);
		// Demarrer resets the seed to 1, so this seed must come after it and before the first
		// frame to change the draw.
		UnityEngine.Random.seed = 4;	// a draw where the next species also comes up among the first ones
		Jouer("wait 0.1");
		int v_strate = Partie.Get_Strate();
		Assert.InRange(v_strate, 3, 5);
		// In mode 1 the strate sets the counts: with strate 4 there are four species, eight
		// beings, twelve eggs and a multiplier text of "3", and the species chosen next has no
		// being yet.
		Assert.Equal(v_strate, Partie.Get_Nbr_Race_Alive());
		Assert.Equal(2 * v_strate, Partie.Get_Tab_Etre().Count);
		Assert.Equal(3 * v_strate, Partie.Get_Tab_Oeuf().Count);
		Assert.Equal("" + (v_strate - 1), Objet("GUIText_Multiplicateur").guiText.text);
		Assert.Equal(0, Partie.Get_Tab_Race()[Partie.Get_Next_Race()]);

		Demarrer(3, 2);
		Jouer("wait 0.1");
		Assert.Equal(2, Partie.Get_ID_Mode());
		Assert.Equal(2, Partie.Get_Tab_Etre().Count);
	}

	[Fact]
	public void Timer_compte_en_temps_reel_alerte_puis_fin_de_partie()
	{
		Demarrer(3);
		Jouer("wait 0.1", "key RightArrow", "key RightArrow");
		// From the starting speed, two presses reach speed 5, whose time scale is 3.
		Assert.Equal(3, Time.timeScale);
		Partie.Set_Timer_Partie(22.5f);
		Jouer("wait 1");
		// The timer counts real time: 22.5 less the 1 s waited leaves 21.5, shown as "0 : 21",
		// where scaled time at 3 would have left 19.5.
		Assert.Equal("0 : 21", Objet("GUIText_Temps_Restant").guiText.text);
		Assert.Equal("timer_bbg_0", Texture_De("GUITexture_Timer"));
		// After 1.6 s more, 19.9 s remain; the timer shows its second image and the alert plays
		// once.
		Jouer("wait 1.6");
		Assert.Equal("timer_bbg_1", Texture_De("GUITexture_Timer"));
		Assert.Single(Ecran("Audio_Alert_Timer: plays fx_alerte"));
		// From 5.5 s, one more second reaches the third timer image; 4.8 s after that the time is
		// spent and the game ends on Time Out.
		Partie.Set_Timer_Partie(5.5f);
		Jouer("wait 1");
		Assert.Equal("timer_bbg_2", Texture_De("GUITexture_Timer"));
		Partie partie = Partie;
		Jouer("wait 4.8");
		Assert.Equal("GAME OVER\nTime Out", Objet("GUIText_Game_Over").guiText.text);
		Assert.Single(Ecran("GUIText_Game_Over: shown"));
		Assert.Single(Ecran("GUITexture_Game_Over: shown"));
		Assert.Single(Ecran("Audio_Event: plays fx_game_over"));
		// A few seconds after game over the level reloads by itself, so a new Partie replaces the
		// one kept above.
		Jouer("wait 3.5");
		Assert.NotSame(partie, Partie);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void Clic_change_l_avatar_sauf_sur_un_bouton()
	{
		Demarrer(3);
		// The first click plays the repulse sound and sets avatar state 1; the second plays the
		// attract sound and sets state 2.
		Jouer("wait 0.1", "mouse 700 500", "click");
		Assert.Equal(1, Partie.Get_Etat_Avatar());
		Assert.Single(Ecran("Avatar: texture avatar_0"));
		Assert.Single(Ecran("GO_Audio_Clic: plays fx_repulse"));
		Jouer("click");
		Assert.Equal(2, Partie.Get_Etat_Avatar());
		Assert.Single(Ecran("GO_Audio_Clic: plays fx_attract"));
		// A click while the pointer is over a speed button leaves the avatar state unchanged; the
		// wait gives one frame between hovering and clicking.
		Jouer("over GUITexture_Barre_Vitesse_3", "wait 0.02", "click");
		Assert.Equal(2, Partie.Get_Etat_Avatar());
	}

	// The being's distance to the avatar after a pulse, the avatar set one unit beside it.
	float Distance_Apres_Pulse(bool p_repousse)
	{
		Demarrer(3);
		Jouer("wait 0.1");
		GameObject v_etre = Partie.Get_Tab_Etre()[0].Get_GO();
		// The pointer one unit to the right of the first being puts the avatar beside it; without
		// the click the avatar keeps its starting state, which is expected to draw the being
		// nearer.
		Pointer(v_etre.transform.position + new Vector3(1, 0, 0));
		if (p_repousse)
			Jouer("click");
		// 1.9 s lets the pulse reach the being and move it.
		Jouer("wait 1.9");
		return Vector3.Distance(v_etre.transform.position, Partie.Get_Avatar().transform.position);
	}

	[Fact]
	public void Pulse_repousse_ou_attire_ce_qu_il_touche()
	{
		// Each call restarts the level and the screen capture, so the Halo lines read next come
		// from that call's game only.
		Assert.True(Distance_Apres_Pulse(true) > 1.1f);
		Assert.Contains("Halo: shown", Ecran("Halo"));
		Assert.True(Distance_Apres_Pulse(false) < 0.9f);
		Assert.Contains("Halo: texture halo_1", Ecran("Halo"));
		Assert.InRange(Objet("Trigger").GetComponent<SphereCollider>().radius, 1f, 2f);
	}

	[Fact]
	public void Etres_perdent_leur_vie_pondent_et_meurent()
	{
		Demarrer(3);
		Jouer("wait 0.1");
		Etre v_etre = Partie.Get_Tab_Etre()[0];
		int v_race = v_etre.Get_Race();
		// A zeroed loss timer makes the being lose life on the next frames; at 6 points it shows
		// texture race × 7 + 1, so etre_15 for species 2, seven textures per species.
		v_etre.Set_Timer_Perte_Vie(0);
		Jouer("wait 0.04");
		Assert.Equal(6, v_etre.Get_PV_Actuels());
		Assert.Single(Ecran("0: texture etre_" + (v_race * 7 + 1)));
		// Down to 1 point the being blinks, moving from its first blink image to its second within
		// 0.3 s.
		v_etre.Set_PV_Actuels(2);
		v_etre.Set_Timer_Perte_Vie(0);
		Jouer("wait 0.04");
		Assert.Single(Ecran("0: texture etre_blink_0"));
		Jouer("wait 0.3");
		Assert.Single(Ecran("0: texture etre_blink_1"));
		// Laying counts the egg in its species and adds 1/6 to the saturation, against 1 per
		// being: two beings and one egg give 2 + 1/6.
		v_etre.Set_Timer_Ponte(0);
		Jouer("wait 0.04");
		Assert.Single(Partie.Get_Tab_Oeuf());
		Assert.Equal(2, Partie.Get_Tab_Race()[v_race]);
		Assert.Equal(2 + 1 / 6f, Partie.Get_Saturation(), 4);
		// Losing its last point kills the being: state 0, species count back to 1, saturation 1 +
		// 1/6 as the being's 1 leaves; it then shrinks below scale 0.4 and its object is gone 0.4
		// s later.
		v_etre.Set_Timer_Perte_Vie(0);
		Jouer("wait 0.3");
		Assert.Equal(0, v_etre.Get_Etat());
		Assert.Equal(1, Partie.Get_Tab_Race()[v_race]);
		Assert.Equal(1 + 1 / 6f, Partie.Get_Saturation(), 4);
		Assert.True(v_etre.Get_GO().transform.localScale.x < 0.4f);
		Jouer("wait 0.4");
		Assert.True(v_etre.Get_GO() == null);

		Etre v_autre = Partie.Get_Tab_Etre()[1];
		// A zeroed move timer sets the second being moving along x within 0.1 s.
		v_autre.Set_Timer_Move(0);
		Jouer("wait 0.1");
		Assert.NotEqual(0, v_autre.Get_GO().rigidbody.velocity.x);
	}

	[Fact]
	public void Oeufs_grandissent_murissent_et_eclosent()
	{
		Demarrer(3);
		Jouer("wait 0.1");
		Etre v_mere = Partie.Get_Tab_Etre()[0];
		int v_race = v_mere.Get_Race();
		v_mere.Set_Timer_Ponte(0);
		Jouer("wait 0.04");
		Oeuf v_oeuf = Partie.Get_Tab_Oeuf()[0];
		v_oeuf.Get_GO().transform.position = new Vector3(0, 6, 0);
		Jouer("wait 1.1");
		Assert.Equal(2, v_oeuf.Get_Etat());
		// 1.1 s after laying, the egg is in state 2 at half scale.
		Assert.Equal(0.5f, v_oeuf.Get_GO().transform.localScale.x);
		v_oeuf.Get_GO().rigidbody.velocity = new Vector3(1, 0, 0);
		Jouer("wait 0.02");
		// One 0.02 s frame slows a speed of 1 to between 0.9 and 0.99, so the egg is damped, not
		// stopped.
		Assert.InRange(v_oeuf.Get_GO().rigidbody.velocity.x, 0.9f, 0.99f);
		Jouer("wait 8");
		// With eight textures per species, a grown egg of species 2 ends on oeuf_23, and its state
		// is then 3.
		Assert.Contains("0: texture oeuf_" + (v_race * 8 + 7), Ecran("0: texture oeuf_"));
		Assert.Equal(3, v_oeuf.Get_Etat());
		Jouer("wait 5");
		// Five seconds later it blinks with oeuf_blink_(race × 2), and three more seconds hatch it
		// on its third hatch image, eclosion_(race × 3 + 2).
		Assert.Contains("0: texture oeuf_blink_" + (v_race * 2), Ecran("0: texture oeuf_blink_"));
		Jouer("wait 3");
		Assert.Single(Ecran("0: texture eclosion_" + (v_race * 3 + 2)));
		// The hatch adds a third being of the mother's species, scores 100 at multiplier 1 and
		// removes the egg's object.
		Assert.Equal(3, Partie.Get_Tab_Etre().Count);
		Assert.Equal(v_race, Partie.Get_Tab_Etre()[2].Get_Race());
		Assert.Equal("100", Objet("GUIText_Score").guiText.text);
		Assert.True(v_oeuf.Get_GO() == null);
	}

	[Fact]
	public void Predation_mange_l_oeuf_d_une_autre_espece()
	{
		Demarrer(3);
		Jouer("wait 0.1");
		Etre v_etre = Partie.Get_Tab_Etre()[0], v_autre = Partie.Get_Tab_Etre()[1];
		v_autre.Set_Timer_Ponte(0);
		v_etre.Set_PV_Actuels(3);
		// 1.1 s leaves time for the egg to be laid; the eater is set to 3 points so the meal's
		// gain shows.
		Jouer("wait 1.1");
		Oeuf v_oeuf = Partie.Get_Tab_Oeuf()[0];
		Assert.Equal(2, Partie.Get_Tab_Race()[v_autre.Get_Race()]);
		v_oeuf.Get_GO().transform.position = v_etre.Get_GO_Bouche().transform.position;
		// Moving the egg onto the being's mouth gets it eaten within a frame: egg state 4, prey
		// index 0, points 3 to 7, and the laying species back from 2 to 1.
		Jouer("wait 0.04");
		Assert.Equal(4, v_oeuf.Get_Etat());
		Assert.Equal(0, v_etre.Get_ID_Proie());
		Assert.Equal(7, v_etre.Get_PV_Actuels());
		Assert.Equal(1, Partie.Get_Tab_Race()[v_autre.Get_Race()]);
		Jouer("wait 1.1");
		Assert.True(v_oeuf.Get_GO() == null);

		// The other species' last being then dies, leaving one species, which ends the game.
		v_autre.Set_PV_Actuels(1);
		v_autre.Set_Timer_Perte_Vie(0);
		Jouer("wait 0.04");
		Assert.Equal("GAME OVER\nOnly One\nSpecies Left", Objet("GUIText_Game_Over").guiText.text);
		Assert.False(Partie.Get_Etat_Partie());
	}

	[Fact]
	public void Strate_explose_et_agrandit_l_espace()
	{
		Demarrer(3);
		Jouer("wait 0.1");
		int v_race = Partie.Get_Next_Race();
		float v_temps = Partie.Get_Timer_Partie();
		// A saturation of 10 reaches the first threshold on the next frame: strate 1, and the
		// strate mask starts its transition.
		Partie.Set_Saturation(10);
		Jouer("wait 0.04");
		Assert.Equal(1, Partie.Get_Strate());
		Assert.Equal(1, Objet("Masque_Strate").GetComponent<Transition_Masque>().Get_Etat_Transition());
		// By 3.5 s the mask has blinked and exploded in the coming species' images, two and three
		// per species, and closed its transition.
		Jouer("wait 3.5");
		Assert.Contains("Masque_Strate: texture strate_blink_bbg_" + (v_race * 2 + 1), Ecran("Masque_Strate"));
		Assert.Contains("Masque_Strate: texture strate_explosion_bbg_" + (v_race * 3 + 2), Ecran("Masque_Strate"));
		Assert.Equal(0, Objet("Masque_Strate").GetComponent<Transition_Masque>().Get_Etat_Transition());
		// Crossing adds 15 s to the timer, less the 3.3 to 3.6 s that ran meanwhile.
		Assert.InRange(Partie.Get_Timer_Partie(), v_temps + 15 - 3.6f, v_temps + 15 - 3.3f);
		// The walls widen to 1.5 and the mask to 1.5 × 1.5 = 2.25; four beings of the new species
		// join, a new next species with no being is drawn, and the zoom floor rises to 9.
		Assert.Equal(1.5f, Objet("Cylindre_Murs").transform.localScale.x);
		Assert.Equal(2.25f, Objet("Masque_Strate").transform.localScale.x, 4);
		Assert.Equal(4, Partie.Get_Tab_Etre().Count(e => e.Get_Race() == v_race));
		Assert.Equal(3, Partie.Get_Nbr_Race_Alive());
		Assert.Single(Ecran("Audio_Event: plays fx_strate_"));
		Assert.Equal(0, Partie.Get_Tab_Race()[Partie.Get_Next_Race()]);
		Assert.Equal(9, Partie.Get_Borne_Zoom_Inferieure());
	}

	[Fact]
	public void Pause_arrete_le_temps_et_ses_boutons_reprennent_relancent_ou_quittent()
	{
		Demarrer(3);
		Jouer("wait 0.1", "key Space");
		// Space pauses: time scale 0 and the resume button shown; the timer text stays the same
		// over 2 s although the timer counts real time.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Objet("Button_Resume").guiTexture.enabled);
		string v_temps = Objet("GUIText_Temps_Restant").guiText.text;
		Jouer("wait 2", "over Button_Resume", "wait 0.02");
		Assert.Equal(v_temps, Objet("GUIText_Temps_Restant").guiText.text);
		Assert.Equal("Button_Resume_on_bbg", Texture_De("Button_Resume"));
		// Clicking resume and leaving the button restores time scale 1 and hides the button.
		Jouer("click", "exit");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Objet("Button_Resume").guiTexture.enabled);
		Partie partie = Partie;
		// Restart rebuilds level 3 with a new Partie and time scale 1; the main menu button then
		// loads level 1.
		Jouer("key Space", "over Button_Restart", "click", "exit", "wait 0.04");
		Assert.NotSame(partie, Partie);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Jouer("key Space", "over Button_Main_Menu", "click");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Vitesse_aux_fleches_et_aux_boutons()
	{
		Demarrer(3);
		Jouer("wait 0.1", "key RightArrow");
		// One press from the starting speed gives speed 4 and scale 2; speed n lights only bar n,
		// with image index n − 1, and the other bars show their off image.
		Assert.Equal(2, Time.timeScale);
		Assert.Equal("vitesse_on_bbg_3", Texture_De("GUITexture_Barre_Vitesse_4"));
		Assert.Equal("vitesse_off_bbg_2", Texture_De("GUITexture_Barre_Vitesse_3"));
		Jouer("over GUITexture_Barre_Vitesse_1", "click", "exit");
		// Clicking bar 1 sets speed 1, time scale 0.25.
		Assert.Equal(0.25f, Time.timeScale);
		Assert.Equal(1, Partie.Get_Vitesse_Jeu());
		Assert.Equal("vitesse_on_bbg_0", Texture_De("GUITexture_Barre_Vitesse_1"));
		Assert.Equal("vitesse_off_bbg_3", Texture_De("GUITexture_Barre_Vitesse_4"));
	}

	[Fact]
	public void Vitesse_reste_entre_1_et_5()
	{
		Demarrer(3);
		// Three presses stop at speed 5, scale 3, and six presses back stop at speed 1, scale
		// 0.25.
		Jouer("wait 0.1", "key RightArrow", "key RightArrow", "key RightArrow");
		Assert.Equal(5, Partie.Get_Vitesse_Jeu());
		Assert.Equal(3, Time.timeScale);
		for (int i = 0; i < 6; i++)
			Jouer("key LeftArrow");
		Assert.Equal(1, Partie.Get_Vitesse_Jeu());
		Assert.Equal(0.25f, Time.timeScale);
	}

	[Fact]
	public void Zoom_dans_les_bornes_de_la_strate()
	{
		Demarrer(3);
		// Scrolling down moves the camera size from 6 toward 9 over time, and the avatar's scale
		// follows; the checks fit 1 + (size − 6) / 15, so 7.5 gives 1.1 and 9 gives 1.2.
		Jouer("wait 0.1", "axis Mouse ScrollWheel -1", "wait 0.1");
		Assert.Equal(7.5f, Camera.main.orthographicSize, 3);
		Assert.Equal(1.1f, Partie.Get_Avatar().transform.localScale.x, 3);
		Jouer("wait 1");
		Assert.Equal(9, Camera.main.orthographicSize);
		Assert.Equal(1.2f, Partie.Get_Avatar().transform.localScale.x, 3);
		// Scrolling up brings the size back to 6 and the scale to 1.
		Jouer("axis Mouse ScrollWheel 1", "wait 1");
		Assert.Equal(6, Camera.main.orthographicSize);
		Assert.Equal(1, Partie.Get_Avatar().transform.localScale.x, 3);
	}

	[Fact]
	public void Touche_R_relance_et_Echap_quitte()
	{
		Demarrer(3);
		Jouer("wait 0.1");
		Partie partie = Partie;
		// R reloads level 3 within 0.04 s; Escape only asks the application to quit.
		Jouer("key R", "wait 0.04");
		Assert.NotSame(partie, Partie);
		Assert.Equal(3, Application.loadedLevel);
		Jouer("key Escape");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void Avatar_suit_le_pointeur()
	{
		Demarrer(3);
		// On the 1024 × 768 screen with a camera size of 6, pointer (768, 576) is a quarter right
		// and up from the centre: x = 0.25 × 2 × 6 × 4/3 = 4 and y = 0.25 × 12 = 3.
		Jouer("wait 0.1", "mouse 768 576", "wait 0.02");
		Vector3 v_position = Partie.Get_Avatar().transform.position;
		Assert.Equal(4, v_position.x, 3);
		Assert.Equal(3, v_position.y, 3);
	}

	[Fact]
	public void Musique_suit_les_especes_et_la_saturation()
	{
		Demarrer(3);
		// After 6.2 s with two species, only the first race track and the first saturation track
		// are audible.
		Jouer("wait 6.2");
		Assert.Equal(new[] { 1f, 0, 0, 0 }, Enumerable.Range(1, 4).Select(i => Objet("Audio_Race_" + i).audio.volume));
		Assert.Equal(new[] { 1f, 0, 0, 0 }, Enumerable.Range(1, 4).Select(i => Objet("Audio_Saturation_" + i).audio.volume));
		Assert.Single(Ecran("Audio_Race_1: plays race_1"));
		// A saturation of 6 against a threshold of 10 lies in the third quarter, so after 5 s the
		// third saturation track is at full volume and the mask shows image next × 4 + 2.
		Partie.Set_Saturation(6);
		Jouer("wait 5");
		Assert.Equal(1, Objet("Audio_Saturation_3").audio.volume);
		Assert.Contains("Masque_Strate: texture strate_bbg_" + (Partie.Get_Next_Race() * 4 + 2), Ecran("Masque_Strate"));
		Jouer("wait 12");
		// 12 s later each loop has played twice, the saturation loop moving from its first to its
		// third file; speeding up and waiting 8 s starts no further loop.
		Assert.Equal(new[] { "Audio_Race: plays loop_race_1", "Audio_Race: plays loop_race_1" }, Ecran("Audio_Race: plays"));
		Assert.Equal(new[] { "Audio_Saturation: plays loop_saturation_1", "Audio_Saturation: plays loop_saturation_3" }, Ecran("Audio_Saturation: plays"));
		Jouer("key RightArrow", "key RightArrow", "wait 8");
		Assert.Equal(2, Ecran("Audio_Race: plays").Length);
		Assert.Equal(2, Ecran("Audio_Saturation: plays").Length);
	}

	[Fact]
	public void Fonds_defilent()
	{
		Demarrer(3);
		Jouer("wait 1");
		// After 1 s of play the first background's texture offset has moved 0.05 along x.
		Assert.Equal(0.05f, Objet("Fond_1").renderer.material.mainTextureOffset.x, 3);
	}
}
