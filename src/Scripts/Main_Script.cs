using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Drives one game per scene load. It builds the shared Partie in s_partie from the Inspector
/// values, counts down the timer, reads input, mixes the looping tracks, and shows the pause menu
/// and the game-over screen.
/// </summary>
[Serializable]
public class Main_Script : MonoBehaviour
{
	// Variables assignées via l'interface de Unity :

	// Références aux GameObject utilisés par Main_Script :

	// La camera principale du jeu.
	public Camera pu_main_camera;

	// L'avatar (sphère) du GameObject est l'objet en autre 3D du jeu.
	public GameObject pu_avatar;

	// L'halo (disc) du GameObject est l'objet en autre 3D du jeu.
	public GameObject pu_avatar_halo;

	// Le trigger (sphère) du GameObject est l'objet en autre 3D du jeu.
	public GameObject pu_avatar_trigger;

	// Le GameObject du modèle de l''Etre Oeuf.
	public GameObject pu_modele_oeuf;

	// Le GameObject du modèle d'un Etre.
	public GameObject pu_modele_etre;

	// Le GameObject du cylidre contenant les Etres.
	public GameObject pu_cylindre_murs;

	// La référence vers le modèle de mur utilisé pour délimiter le combat.
	public GameObject pu_mur;

	// Le GameObject du cylindre décalé rèprésentant la strate en cours.
	public GameObject pu_masque_strate;

	// Le GameObject du cylindre représentant la prochaine strate à atteindre.
	public GameObject pu_masque_next_strate;

	// Les GameObject des Etres sont instanciés aux 4 points cardinaux de la scène.
	public GameObject pu_spawn_nord;

	// Les GameObject des Etres sont instanciés aux 4 points cardinaux de la scène.
	public GameObject pu_spawn_est;

	// Les GameObject des Etres sont instanciés aux 4 points cardinaux de la scène.
	public GameObject pu_spawn_sud;

	// Les GameObject des Etres sont instanciés aux 4 points cardinaux de la scène.
	public GameObject pu_spawn_ouest;

	// Les 3 images de fond possibles.
	public GameObject[] pu_tab_background;

	// Les 4 sources audio de course des Etres.
	public GameObject[] pu_tab_audio_race;

	// Les 4 sources audio de saturation de la strate en cours.
	public GameObject[] pu_tab_audio_saturation;

	// La source audio d'effets spéciaux.
	public GameObject pu_audio_event;

	// La source audio d'alerte de fin de partie.
	public GameObject pu_audio_alert_timer;

	// Références aux textures utilisées par Main_Script :

	// Les 2 textures possibles pour l'avatar en fonction de son état.
	public Texture[] pu_tab_texture_avatar;

	// Les 2 textures possibles pour l'halo de l'avatar en fonction de son état.
	public Texture[] pu_tab_texture_halo_avatar;

	// La texture d'un oeuf.
	public Texture[] pu_tab_texture_oeuf;

	// Les 2 textures d'un oeuf en fin de vie.
	public Texture[] pu_tab_texture_oeuf_blink;

	// Les 5 textures d'un oeuf en cours d'eclosion.
	public Texture[] pu_tab_texture_oeuf_eclosion;

	// La texture de l'Etre invisible.
	public Texture[] pu_tab_texture_etre;

	// Les 2 textures de l'Etre en fin de vie.
	public Texture[] pu_tab_texture_etre_blink;

	// Les 4 textures possibles des masques de strate en mode Bien Black Good.
	public Texture[] pu_tab_texture_strate_bbg;

	// Les 4 textures possibles des masques de strate en situation d'urgence, en mode Bien Black Good.
	public Texture[] pu_tab_texture_strate_blink_bbg;

	// Les 4 textures possibles des masques de strate en situation d'explosion en mode Bien Black Good.
	public Texture[] pu_tab_texture_strate_explosion_bbg;

	// Les 4 textures possibles des masques de strate en mode Bien White Good.
	public Texture[] pu_tab_texture_strate_wbg;

	// Les 4 textures possibles des masques de strate en situation d'urgence, en mode Bien White Good.
	public Texture[] pu_tab_texture_strate_blink_wbg;

	// Les 4 textures possibles des masques de strate en situation d'explosion en mode Bien White Good.
	public Texture[] pu_tab_texture_strate_explosion_wbg;

	// Les 2 textures possibles du masque de la prochaine strate en fonction du fond du jeu.
	public Texture[] pu_tab_texture_next_strate;

	// Les 2 textures possibles pour le bouton du mode en cours sur l'image de fond.
	public Texture[] pu_tab_texture_mode_bbg;

	// Les 2 textures possibles pour le bouton du mode en cours sur l'image de fond.
	public Texture[] pu_tab_texture_mode_wbg;

	// Les 3 textures possibles pour le cadre du timer en fonction du fond du jeu.
	public Texture[] pu_tab_texture_timer_bbg;

	// Les 3 textures possibles pour le cadre du timer en fonction du fond du jeu.
	public Texture[] pu_tab_texture_timer_wbg;

	//Liste des textures pour les boutons de vitesse en mode bbg
	public Texture[] pu_texture_bouton_On_bbg;
	/// <summary>
	/// Entry i of these arrays is the texture of speed button i, which stands for speed level i+1.
	/// </summary>
	public Texture[] pu_texture_bouton_Off_bbg;

	// Liste des textures pour les boutons de vitesse en mode wbg
	public Texture[] pu_texture_bouton_On_wbg;
	public Texture[] pu_texture_bouton_Off_wbg;

	// Tableau des 11 sons du jeu :
	public AudioClip[] pu_tab_audioclip;

	// Références aux guitext utilisés par Main_Script :

	// Le guitext d'affichage du score.
	public GUIText pu_guitext_score;

	// Le guitext d'affichage du multiplicateur en cours.
	public GUIText pu_guitext_multiplicateur;

	// Le guitext d'affichage du temps restant.
	public GUIText pu_guitext_temps_restant;

	// Le guitext d'affichage du Game Over.
	public GUIText pu_guitext_game_over;

	// Références aux guitexture utilisés par Main_Script :

	// La guitexture contentant les conditions de fin de partie.
	public GUITexture pu_guitexture_game_over;

	// La guitexture du bouton de mode en cours.
	public GUITexture pu_guitexture_mode;

	// La guitexture du timer de jeu.
	public GUITexture pu_guitexture_timer;

	//La guitexture des boutons de vitesse.
	public GUITexture[] pu_tab_boutons_vitesse;

	// Le GameObject regroupant les éléments de menu pause.
	public GameObject pu_gui_menu_pause;

	// Valeurs d'initialisation de Partie.

	// Nombre d''Etres initiaux.
	public int pu_nombre_etres_initiaux;

	// Durée totale du pulse.
	public float pu_duree_pulse_total;

	// Durée du carré blanc du pulse.
	public float pu_duree_pulse_light;

	// Courbe donnant allure du halo du pulse.
	public AnimationCurve pu_pulse_curve;

	// Modicateur de la distance d'impact du pulse.
	public float pu_modif_distance_pulse;

	// Modicateur de la force du pulse.
	public float pu_modif_force_pulse;

	// Augmentation de la saturation suite à l'expulsion d'un Etre.
	public int pu_augmentation_saturation;

	// Augmentation du score par unité d'Etre noyé après expulsion hors de la strate en cours.
	public float pu_augmentation_score;

	// Tableau des 4 coefficients multiplicateurs d'augmentation du score d'un Etre noyé expulsé hors de la strate en cours.
	public float[] pu_multiplicateur_score_race;

	// Durée de la phase de ponte.
	public float pu_duree_ponte;

	// Durée de la phase d'eclosion.
	public float pu_duree_eclosion;

	// Durée de la phase de perte de vie d'un Etre.
	public float pu_duree_perte_vie;

	// Distance de détection de l'avatar pour faire démarrer un comportement.
	public float pu_range_detect;

	// Nombre de pv initial d'un Etre.
	public int pu_nbr_pv_etre;

	// Modificateur de la scale de l'avatar en fonction du zoom.
	public float pu_modif_scale_avatar;

	// Valeurs d'initialisation de Strate.

	// Rayon initial de la strate du GameObject cylindre décalé.
	public float pu_radius_initial;

	// Coefficient appliqué à chaque nouvelle strate sur le rayon du GameObject cylindre décalé.
	public float pu_coef_scale_strate;

	// Seuil de saturation de la toute première strate.
	public float pu_saturation_strate_1;

	// Gain sur le timer au passage de chaque strate.
	public float pu_gain_temps_fixe;

	// Gain sur le timer au passage de chaque strate, en fonction du numéro de strate.
	public float pu_gain_temps_par_strate;

	// Initialisation de Main_Script.

	// Flag indiquant que le main loop de Main_Script est toujours en cours.
	bool pr_main_loop;

	// Flag indiquant que la partie de jeu en cours est toujours en cours.
	bool pr_game_is_running;

	// Flag indiquant que le son de l'alert du timer est actif.
	bool pr_alert_timer_on;

	// Référence vers le tableau de texture du timer en cours.
	Texture[] pr_tab_texture_timer;

	// Distance parcourue sur l'écran entre le touché initial et le relaché du doigt.
	float pr_distance_touch;

	// Distance parcourue sur l'écran entre le touché initail et l'échantillonage en cours du doigt.
	float pr_distance_save;

	// Variable de calcul du geste de déplacement.
	float pr_distance_delta;
	bool pr_touch_en_cours;

	// Partie en cours.
	[NonSerialized]
	public static Partie s_partie;

	// Etat du menu pause.
	[NonSerialized]
	public static bool s_pause;

	// Etat de détection du curseur sur un menu.
	[NonSerialized]
	public static bool s_is_cursor_over_button;

	// Gestion de la boucle principale de fonctionnement du jeu.
	public virtual IEnumerator Start()
	{
		// The body runs once, since pr_main_loop goes false after Game_Over. A new game comes from
		// reloading the scene, which runs Start and Initialisation again and replaces s_partie.
		pr_main_loop = true;
		while (pr_main_loop)
		{
			yield return StartCoroutine(Game_Main());

			// This wait is in scaled time: at speed 5 (timeScale 3) the half second lasts about
			// 0.17 real seconds.
			yield return new WaitForSeconds(0.5f);

			yield return StartCoroutine(Game_Over());

			pr_main_loop = false;
		}
		Application.LoadLevel(Application.loadedLevel);
	}

	// Gestion de la boucle unique d'une partie.
	public virtual IEnumerator Game_Main()
	{
		yield return StartCoroutine(Initialisation());

		// Update clears pr_game_is_running once Partie reports the game over, and this loop polls
		// it every frame.
		while (pr_game_is_running)
		{
			yield return null;
		}
	}

	// Initialisation du jeu.
	public virtual IEnumerator Initialisation()
	{
		pr_game_is_running = true;

		pr_alert_timer_on = false;

		// Statics survive a scene reload, so they are reset here for each new game.
		s_is_cursor_over_button = false;

		pr_distance_touch = 0;
		pr_distance_save = 0;
		pr_distance_delta = 0;
		pr_touch_en_cours = false;

		s_pause = false;

		// The trigger sphere radius is the pulse distance modifier, so pu_modif_distance_pulse
		// sets both this collider's size and the value passed to Partie.
		pu_avatar_trigger.GetComponent<SphereCollider>().radius = pu_modif_distance_pulse;

		// Zoom initial sur la camera.
		Camera.main.orthographicSize = 5.5f;

		// The pause menu starts hidden.
		Masquage_Pause();

		// 0 selects the BBG set and any other value the WBG set. Both branches build Partie with
		// the same arguments except the three strate texture tables.
		if (Main_Manager.s_mm_choix_couleur==0)	// BBG selectionnée
		{
			pu_tab_background[0].renderer.material.color=new Color(0,0,0);
			pu_tab_background[1].renderer.material.color=new Color(0,0,0);
			pu_tab_background[2].renderer.material.color=new Color(0,0,0);

			// s_mm_choix_mode must be a valid index into the mode texture arrays.
			pu_guitexture_mode.texture=pu_tab_texture_mode_bbg[Main_Manager.s_mm_choix_mode];
			pu_masque_next_strate.renderer.material.SetTexture("_MainTex",pu_tab_texture_next_strate[0]);
			pr_tab_texture_timer=pu_tab_texture_timer_bbg;

			//Initialise textures boutons vitesse en fonction du fond
			pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_bbg[0];
			pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_bbg[1];
			pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_On_bbg[2];
			pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_bbg[3];
			pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_bbg[4];
		
			s_partie = new Partie(pu_avatar, pu_avatar_halo, pu_modele_oeuf, pu_modele_etre,
			                        pu_cylindre_murs, pu_mur, pu_masque_strate, pu_masque_next_strate,
			                      	pu_spawn_nord, pu_spawn_est, pu_spawn_sud, pu_spawn_ouest,
			                         pu_tab_background, pu_audio_event,
			                         pu_tab_texture_avatar, pu_tab_texture_halo_avatar, pu_tab_texture_oeuf, pu_tab_texture_oeuf_blink, pu_tab_texture_oeuf_eclosion,
			                         pu_tab_texture_etre, pu_tab_texture_etre_blink, pu_tab_texture_strate_bbg, pu_tab_texture_strate_blink_bbg, pu_tab_texture_strate_explosion_bbg,
			                         pu_tab_audioclip,
			                         pu_guitext_score, pu_guitext_multiplicateur, pu_guitext_game_over,
			                         Main_Manager.s_mm_choix_mode,
			                         pu_nombre_etres_initiaux, pu_duree_pulse_total, pu_duree_pulse_light,
			                         pu_pulse_curve, pu_modif_distance_pulse, pu_modif_force_pulse,
			                         pu_augmentation_saturation, pu_augmentation_score, pu_multiplicateur_score_race,
			                         pu_duree_ponte, pu_duree_eclosion, pu_duree_perte_vie,
			                         pu_range_detect, pu_nbr_pv_etre, pu_radius_initial, pu_coef_scale_strate, pu_saturation_strate_1,
		                        	 pu_gain_temps_fixe, pu_gain_temps_par_strate);
		}
		else	// WBG selectionnée
		{
			pu_tab_background[0].renderer.material.color=new Color(1,1,1);
			pu_tab_background[1].renderer.material.color=new Color(1,1,1);
			pu_tab_background[2].renderer.material.color=new Color(1,1,1);

			pu_guitexture_mode.texture=pu_tab_texture_mode_wbg[Main_Manager.s_mm_choix_mode];
			pu_masque_next_strate.renderer.material.SetTexture("_MainTex",pu_tab_texture_next_strate[1]);
			pr_tab_texture_timer=pu_tab_texture_timer_wbg;

			//Inirialise textures boutons vitesse en fonction du fond
			pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_wbg[0];
			pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_wbg[1];
			pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_On_wbg[2];
			pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_wbg[3];
			pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_wbg[4];

			s_partie = new Partie(pu_avatar, pu_avatar_halo, pu_modele_oeuf, pu_modele_etre,
			                         pu_cylindre_murs, pu_mur, pu_masque_strate, pu_masque_next_strate,
			                         pu_spawn_nord, pu_spawn_est, pu_spawn_sud, pu_spawn_ouest,
			                         pu_tab_background, pu_audio_event,
			                         pu_tab_texture_avatar, pu_tab_texture_halo_avatar, pu_tab_texture_oeuf, pu_tab_texture_oeuf_blink, pu_tab_texture_oeuf_eclosion,
			                         pu_tab_texture_etre, pu_tab_texture_etre_blink, pu_tab_texture_strate_wbg, pu_tab_texture_strate_blink_wbg, pu_tab_texture_strate_explosion_wbg,
			                         pu_tab_audioclip,
			                         pu_guitext_score, pu_guitext_multiplicateur, pu_guitext_game_over,
			                         Main_Manager.s_mm_choix_mode,
			                         pu_nombre_etres_initiaux, pu_duree_pulse_total, pu_duree_pulse_light,
			                         pu_pulse_curve, pu_modif_distance_pulse, pu_modif_force_pulse,
			                         pu_augmentation_saturation, pu_augmentation_score, pu_multiplicateur_score_race,
			                         pu_duree_ponte, pu_duree_eclosion, pu_duree_perte_vie,
			                         pu_range_detect, pu_nbr_pv_etre, pu_radius_initial, pu_coef_scale_strate, pu_saturation_strate_1,
		                         	 pu_gain_temps_fixe, pu_gain_temps_par_strate);
		}

		// Nested StartCoroutine calls run up to their first yield at once, so everything before
		// this wait happens during Start's first step. That means s_partie already exists when the
		// first FixedUpdate and Update read it.
		yield return new WaitForSeconds(1);

		// These two coroutines start only after the one-second delay. Gestion_Pulse ends when
		// pr_game_is_running goes false, and Gestion_Son ends when Partie reports the game over.
		StartCoroutine(Gestion_Pulse());
		StartCoroutine(Gestion_Son());
	}

	// Gestion des déclenchements des pulses.
	public virtual IEnumerator Gestion_Pulse()
	{
		while (pr_game_is_running)
		{
			// This is polled every frame. Each time Partie asks for a relaunch, a new pulse
			// coroutine starts alongside any still running.
			if (s_partie.Get_Relance_Pulse())
				StartCoroutine(s_partie.Lancement_Pulse());

			yield return null;
		}
	}

	// Gestion du volume des 4 sons de course des Etres et des 4 sons de saturation en fonction du nombre d'Etres.
	public virtual IEnumerator Gestion_Son()
	{
		// Lancement de tous les sons en même temps.
		pu_tab_audio_race[0].audio.Play();
		pu_tab_audio_race[1].audio.Play();
		pu_tab_audio_race[2].audio.Play();
		pu_tab_audio_race[3].audio.Play();
		pu_tab_audio_saturation[0].audio.Play();
		pu_tab_audio_saturation[1].audio.Play();
		pu_tab_audio_saturation[2].audio.Play();
		pu_tab_audio_saturation[3].audio.Play();

		// All eight tracks keep playing, and only their volumes change, so a band switch swaps
		// tracks that are already in step. Volumes are refreshed every 5 seconds of scaled time,
		// so higher speeds refresh sooner in real time and the count stops during the pause. The
		// end of the game is only seen once the current wait runs out.
		float timer_son=5;

		while (s_partie.Get_Etat_Partie()==true)
		{
			while (timer_son > 0)
			{
				timer_son -= Time.deltaTime;
				yield return null;
			}

			MAJ_Volume_Race();
			MAJ_Volume_Saturation();
			timer_son=5;
		}
	}

	// Mise à jour du volume des 4 sons de course des Etres en fonction du nombre d'Etres.
	public virtual void MAJ_Volume_Race()
	{
		// Only one race track is audible at a time: 0–3 living Etres select track 0, 4–5 track 1,
		// 6–7 track 2, and 8 or more track 3.
		int nbr_etre=s_partie.Get_Nbr_Race_Alive();
		if (nbr_etre<4)
		{
			pu_tab_audio_race[0].audio.volume=1.0f;
			pu_tab_audio_race[1].audio.volume=0.0f;
			pu_tab_audio_race[2].audio.volume=0.0f;
			pu_tab_audio_race[3].audio.volume=0.0f;
		}
		else if (nbr_etre >3 && nbr_etre<6)
		{
			pu_tab_audio_race[0].audio.volume=0.0f;
			pu_tab_audio_race[1].audio.volume=1.0f;
			pu_tab_audio_race[2].audio.volume=0.0f;
			pu_tab_audio_race[3].audio.volume=0.0f;
		}
		else if (nbr_etre >5 && nbr_etre<8)
		{
			pu_tab_audio_race[0].audio.volume=0.0f;
			pu_tab_audio_race[1].audio.volume=0.0f;
			pu_tab_audio_race[2].audio.volume=1.0f;
			pu_tab_audio_race[3].audio.volume=0.0f;
		}
		else if (nbr_etre >7)
		{
			pu_tab_audio_race[0].audio.volume=0.0f;
			pu_tab_audio_race[1].audio.volume=0.0f;
			pu_tab_audio_race[2].audio.volume=0.0f;
			pu_tab_audio_race[3].audio.volume=1.0f;
		}
	}

	// Mise à jour du volume des 4 sons de saturation en fonction du nombre d'Etres.
	public virtual void MAJ_Volume_Saturation()
	{
		// This is the current saturation as a share of the next strate's threshold, split into
		// quarter bands. Each band raises one saturation track and picks one of 4 consecutive mask
		// textures per race. With next race 2 and a share of 0.6 the index is 2*4+2 = 10, so the
		// strate texture table needs 4 entries per race.
		float saturation_pourcentage= (s_partie.Get_Saturation() / s_partie.Get_Saturation_Next_Strate());

		if (saturation_pourcentage <  0.25f)	// Quart
		{
			pu_tab_audio_saturation[0].audio.volume=1.0f;
			pu_tab_audio_saturation[1].audio.volume=0.0f;
			pu_tab_audio_saturation[2].audio.volume=0.0f;
			pu_tab_audio_saturation[3].audio.volume=0.0f;

			s_partie.Get_Masque_Strate().renderer.material.SetTexture("_MainTex",s_partie.Get_Tab_Texture_Strate()[s_partie.Get_Next_Race()*4]);
		}
		else if (saturation_pourcentage >= 0.25f && saturation_pourcentage < 0.5f) 	// Moitié
		{
			pu_tab_audio_saturation[0].audio.volume=0.0f;
			pu_tab_audio_saturation[1].audio.volume=1.0f;
			pu_tab_audio_saturation[2].audio.volume=0.0f;
			pu_tab_audio_saturation[3].audio.volume=0.0f;

			s_partie.Get_Masque_Strate().renderer.material.SetTexture("_MainTex",s_partie.Get_Tab_Texture_Strate()[s_partie.Get_Next_Race()*4+1]);
		}
		else if (saturation_pourcentage >= 0.5f && saturation_pourcentage < 0.75f) 	// Trois quart
		{
			pu_tab_audio_saturation[0].audio.volume=0.0f;
			pu_tab_audio_saturation[1].audio.volume=0.0f;
			pu_tab_audio_saturation[2].audio.volume=1.0f;
			pu_tab_audio_saturation[3].audio.volume=0.0f;

			s_partie.Get_Masque_Strate().renderer.material.SetTexture("_MainTex",s_partie.Get_Tab_Texture_Strate()[s_partie.Get_Next_Race()*4+2]);
		}
		else if (saturation_pourcentage >= 0.75f)	// Trois quart et plus
		{
			pu_tab_audio_saturation[0].audio.volume=0.0f;
			pu_tab_audio_saturation[1].audio.volume=0.0f;
			pu_tab_audio_saturation[2].audio.volume=0.0f;
			pu_tab_audio_saturation[3].audio.volume=1.0f;

			s_partie.Get_Masque_Strate().renderer.material.SetTexture("_MainTex",s_partie.Get_Tab_Texture_Strate()[s_partie.Get_Next_Race()*4+3]);
		}
	}

	// Gestion du timer temporel de jeu.
	public virtual void FixedUpdate()
	{
		// FixedUpdate runs more often as timeScale rises, while Time.deltaTime here stays the
		// fixed step, so dividing by timeScale keeps the countdown in real seconds. With a 0.02
		// step at timeScale 2, two calls per 0.02 real seconds each remove 0.01, so 0.02 in total.
		// FixedUpdate does not run while timeScale is 0, so the pause never reaches this division
		// and the timer stands still.
		s_partie.Set_Timer_Partie(s_partie.Get_Timer_Partie()-Time.deltaTime/Time.timeScale);

		if (s_partie.Get_Timer_Partie()<=0) // Timer expiré > Game Over.
		{
			pu_guitext_game_over.text="GAME OVER\nTime Out";
			s_partie.Set_Etat_Partie(false);
		}
		else
		{
			// Gestion du fond de timer en fonction du temps > 20s, ente 20 et 5 secondes, < 5s.
			if (s_partie.Get_Timer_Partie()>20) 
			{
				// The alert sound is started and stopped only when the band changes, so it is not
				// restarted on every fixed step. Below 5 seconds the flag stays true and the sound
				// keeps playing. If the timer rises back above 20, the sound stops.
				if (pr_alert_timer_on==true) 
				{
					pr_alert_timer_on=false;
					pu_audio_alert_timer.audio.Stop();
				}
				pu_guitexture_timer.texture=pr_tab_texture_timer[0];
			}
			else if (s_partie.Get_Timer_Partie()<=20 && s_partie.Get_Timer_Partie()>5)
			{
				if (pr_alert_timer_on==false) 
				{
					pr_alert_timer_on=true;
					pu_audio_alert_timer.audio.Play();
				}
				pu_guitexture_timer.texture=pr_tab_texture_timer[1];
			}
			else if (s_partie.Get_Timer_Partie()<=5)
				pu_guitexture_timer.texture=pr_tab_texture_timer[2];
			
			int current_timer;
			// Whole seconds are split into minutes and zero-padded seconds: 69 gives "1 : 09" and
			// 135 gives "2 : 15".
			current_timer=UnityBuiltins.parseInt(s_partie.Get_Timer_Partie());
			
			// minutes > none
			string v_minute=string.Empty+(current_timer/60);
			// secondes > affichage avec ou sans "0" exemple : 09.
			string v_seconde=null;
			if (current_timer%60 < 10)
				v_seconde="0"+(current_timer%60);
			else
				v_seconde=string.Empty+(current_timer%60);
			
			pu_guitext_temps_restant.text=string.Empty+v_minute+" : "+v_seconde;
		}
	}

	// Gestion du Main_Script.
	public virtual void Update()
	{
		// Partie terminée, retour au menu d'accueil.
		if (s_partie.Get_Etat_Partie()==false)
			pr_game_is_running=false;
		else
		{
			// Lance la gestion de passage des strates que jusqu'à ce qu'on soit arrivé à la dernière.
			if (s_partie.Get_Strate()<8)
				s_partie.Verif_Passage_Strate();
	
			// While paused, all keyboard, zoom and click input here is ignored, so nothing in this
			// block can end the pause.
			if (s_pause==false)
			{
				// Touche echap pour quitter le jeu.
				if (Input.GetKey(KeyCode.Escape))
					Application.Quit();
	
				//Touche espace pour activer la pause.
				if (Input.GetKeyDown(KeyCode.Space) && s_pause==false)
				{
					// timeScale 0 freezes scaled time, FixedUpdate and the game timer. Pause_ON
					// later restores the speed from the stored level.
					Time.timeScale=0;
					s_pause=true;
					Affichage_Pause();
				}
				
				//Touche r pour redemarrer la partie.
				if (Input.GetKeyDown(KeyCode.R))
					Application.LoadLevel(Application.loadedLevel);
	
				//Gestion vitesse de jeu avec la flèche droite pour accelerer le jeu et la flèche gauche pour ralentir
				if (Input.GetKeyDown(KeyCode.RightArrow))
				{
					// The level is clamped to 1..5 before Set_Game_Speed, which ignores other
					// values.
					s_partie.Set_Vitesse_Jeu(s_partie.Get_Vitesse_Jeu()+1);
					if(s_partie.Get_Vitesse_Jeu() > 5)
						s_partie.Set_Vitesse_Jeu(5);
					Set_Game_Speed();
				}
				else if (Input.GetKeyDown(KeyCode.LeftArrow))				
				{
					s_partie.Set_Vitesse_Jeu(s_partie.Get_Vitesse_Jeu()-1);
					if(s_partie.Get_Vitesse_Jeu() < 1)
						s_partie.Set_Vitesse_Jeu(1);
					Set_Game_Speed();
				}
	
				//Gestion du zoom avec le scroll de la souris.
				if (Input.GetAxis("Mouse ScrollWheel")>0 && Camera.main.orthographicSize > s_partie.Get_Borne_Zoom_Inferieure())
				{
					Camera.main.orthographicSize=Camera.main.orthographicSize-0.3f;
					pu_avatar.transform.localScale=pu_avatar.transform.localScale-new Vector3(pu_modif_scale_avatar,pu_modif_scale_avatar,pu_modif_scale_avatar);
				}
				if (Input.GetAxis("Mouse ScrollWheel")<0 && Camera.main.orthographicSize < s_partie.Get_Borne_Zoom_Superieure())
				{
					Camera.main.orthographicSize=Camera.main.orthographicSize+0.3f;
					pu_avatar.transform.localScale=pu_avatar.transform.localScale+new Vector3(pu_modif_scale_avatar,pu_modif_scale_avatar,pu_modif_scale_avatar);
				}
				// This final clamp keeps orthographicSize within Partie's bounds.
				if (Camera.main.orthographicSize <= s_partie.Get_Borne_Zoom_Inferieure())
					Camera.main.orthographicSize=s_partie.Get_Borne_Zoom_Inferieure();
				if (Camera.main.orthographicSize >= s_partie.Get_Borne_Zoom_Superieure())
					Camera.main.orthographicSize=s_partie.Get_Borne_Zoom_Superieure();
	
				//Changement état de l'avatar au click de la souris (une fois par click).
				if (Input.GetMouseButtonUp(0) && s_is_cursor_over_button==false)
				{
					// The avatar state alternates between 1 and 2, and the texture index is the
					// state minus 1. The click sound uses the same index.
					if (s_partie.Get_Etat_Avatar()==1)
					{
						s_partie.Set_Etat_Avatar(2);	
						pu_avatar.renderer.material.SetTexture("_MainTex",pu_tab_texture_avatar[1]);
						(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Avatar)) as Audio_Clic_Avatar).Play_Sound(1);
					}
					else
					{
						s_partie.Set_Etat_Avatar(1);
						pu_avatar.renderer.material.SetTexture("_MainTex",pu_tab_texture_avatar[0]);
						(GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Avatar)) as Audio_Clic_Avatar).Play_Sound(0);
					}
				}
			}
		}
	}

	// Selection de la vitesse de jeu via les touches < ou > du clavier et changement de texture du bouton correspondant.
	public virtual void Set_Game_Speed()
	{
		// Speed levels map to timeScale as 1→0.25, 2→0.5, 3→1, 4→2 and 5→3, and level n lights
		// button n-1 with all others off. Any value outside 1..5 leaves timeScale and the buttons
		// untouched, so callers clamp first.
		int vitesse=s_partie.Get_Vitesse_Jeu();

		if (vitesse==1)
		{
			s_partie.Set_Vitesse_Jeu(1);
			Time.timeScale=0.25f;
			
			if (Main_Manager.s_mm_choix_couleur==0)	// BBG selectionnée
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_On_bbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_bbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_Off_bbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_bbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_bbg[4];
			}
			else
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_On_wbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_wbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_Off_wbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_wbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_wbg[4];
			}
		}
		else if (vitesse==2)
		{
			s_partie.Set_Vitesse_Jeu(2);
			Time.timeScale=0.5f;
			
			if (Main_Manager.s_mm_choix_couleur==0)	// BBG selectionnée
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_bbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_On_bbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_Off_bbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_bbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_bbg[4];
			}
			else
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_wbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_On_wbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_Off_wbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_wbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_wbg[4];
			}
		}
		else if (vitesse==3)
		{
			s_partie.Set_Vitesse_Jeu(3);
			Time.timeScale=1.0f;
			
			if (Main_Manager.s_mm_choix_couleur==0)	// BBG selectionnée
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_bbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_bbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_On_bbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_bbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_bbg[4];
			}
			else
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_wbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_wbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_On_wbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_wbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_wbg[4];
			}
		}
		else if (vitesse==4)
		{
			s_partie.Set_Vitesse_Jeu(4);
			Time.timeScale=2.0f;
			
			if (Main_Manager.s_mm_choix_couleur==0)	// BBG selectionnée
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_bbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_bbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_Off_bbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_On_bbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_bbg[4];
			}
			else
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_wbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_wbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_Off_wbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_On_wbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_Off_wbg[4];
			}
		}
		else if (vitesse==5)
		{
			s_partie.Set_Vitesse_Jeu(5);
			Time.timeScale=3.0f;
			
			if (Main_Manager.s_mm_choix_couleur==0)	// BBG selectionnée
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_bbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_bbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_Off_bbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_bbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_On_bbg[4];
			}
			else
			{
				pu_tab_boutons_vitesse[0].texture=pu_texture_bouton_Off_wbg[0];
				pu_tab_boutons_vitesse[1].texture=pu_texture_bouton_Off_wbg[1];
				pu_tab_boutons_vitesse[2].texture=pu_texture_bouton_Off_wbg[2];
				pu_tab_boutons_vitesse[3].texture=pu_texture_bouton_Off_wbg[3];
				pu_tab_boutons_vitesse[4].texture=pu_texture_bouton_On_wbg[4];
			}
		}
	}

	// Affichage du menu pause.
	public virtual void Affichage_Pause()
	{
		// Pour chaque gameobject du gameobject menu_pause, on met le guitexture associé en actif.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(pu_gui_menu_pause.transform);
		while (enumerator.MoveNext())
		{
			Transform trns = (Transform)enumerator.Current;
			trns.guiTexture.enabled=true;
			UnityRuntimeServices.Update(enumerator, trns);
		}

		StartCoroutine(Pause_ON());
	}

	// Boucle d'attente de la fin de pause.
	public virtual IEnumerator Pause_ON()
	{
		// yield return null still advances while timeScale is 0, so this loop keeps polling during
		// the pause.
		while (s_pause==true)
			yield return null;

		// Space set timeScale to 0. This call restores the timeScale of the stored speed level and
		// relights its button.
		Set_Game_Speed();

		Masquage_Pause();
	}

	// Masquage du menu pause.
	public virtual void Masquage_Pause()
	{
		// Pour chaque gameobject du gameobject menu_pause, on met le guitexture associé en inactif.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(pu_gui_menu_pause.transform);
		while (enumerator.MoveNext())
		{
			Transform trns = (Transform)enumerator.Current;
			trns.guiTexture.enabled=false;
			UnityRuntimeServices.Update(enumerator, trns);
		}
	}

	// Animation de fin de partie.
	public virtual IEnumerator Game_Over()
	{
		pu_guitext_game_over.guiText.enabled=true;
		pu_guitexture_game_over.guiTexture.enabled=true;

		// WaitForSeconds counts scaled time. Setting timeScale back to 1 makes the 3-second wait
		// last 3 real seconds whatever speed was chosen, and keeps it from hanging if timeScale
		// were 0.
		Time.timeScale=1;
		// Clip index 5 is played at game over, so pu_tab_audioclip must hold at least 6 clips.
		pu_audio_event.audio.clip=pu_tab_audioclip[5];
		pu_audio_event.audio.Play();
		
		yield return new WaitForSeconds(3);
	}

	// Point d'entrée du Main_Script.
	public virtual void Main()
	{	
	}
}
