/*
 * Holds the state of one game session and applies its rules: it builds the arena walls and
 * starting creatures for the chosen mode, and tracks per-race counts for 8 races, a saturation
 * value that unlocks larger strata, the score and a timed pulse. Lancement_Pulse is a coroutine
 * that opens a window in which Calcul_Influence_Oeuf and Calcul_Influence_Etre push or pull
 * objects relative to the avatar. Ponte, Eclosion and Verif_Collision_Etre report laying, hatching
 * and egg destruction; Ponte and Verif_Collision_Etre adjust c_tab_race and then call
 * MAJ_Nbr_Race_Alive, which refreshes the multiplier text and ends the game below two races.
 * Verif_Passage_Strate grows the stratum once saturation reaches its target, and finishes the
 * growth when the mask's Transition_Masque reports state 2.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Partie {

	private GameObject c_avatar;
	private GameObject c_avatar_halo;
	/// <summary>
	/// Only 1 and 2 make Calcul_Influence_Oeuf and Calcul_Influence_Etre move anything; any other
	/// value leaves velocities untouched.
	/// </summary>
	private int c_etat_avatar; //0 = mort , 1 = repulsion, 2 = attraction 
	private GameObject c_modele_oeuf;
	private GameObject c_modele_etre;
	private GameObject c_cylindre_murs;
	private GameObject c_mur;
	private GameObject c_masque_strate;
	private GameObject c_masque_next_strate;
	private GameObject c_spawn_nord;
	private GameObject c_spawn_est;
	private GameObject c_spawn_sud;
	private GameObject c_spawn_ouest;
	private GameObject[] c_tab_background;
	private GameObject c_audio_event;
	private Texture[] c_tab_texture_avatar;
	private Texture[] c_tab_texture_halo_avatar;
	private Texture[] c_tab_texture_oeuf;
	private Texture[] c_tab_texture_oeuf_blink;
	private Texture[] c_tab_texture_oeuf_eclosion;
	private Texture[] c_tab_texture_etre;
	private Texture[] c_tab_texture_etre_blink;
	private Texture[] c_tab_texture_strate;
	private Texture[] c_tab_texture_strate_blink;
	private Texture[] c_tab_texture_strate_explosion;
	private Texture[] c_tab_texture_background;

	private AudioClip[] c_tab_audio_clip;

	/// <summary>
	/// Slots are reused: Verif_Place_Dispo_Oeuf returns the first egg whose Get_Etat() is 0, and
	/// Ponte overwrites it, so an egg's id always equals its list index.
	/// </summary>
	private List<Oeuf> c_tab_oeuf;
	/// <summary>
	/// Reused in the same way as c_tab_oeuf through Verif_Place_Dispo_Etre, so an Etre's id matches
	/// its index in this list.
	/// </summary>
	private List<Etre> c_tab_etre;

	private int c_id_mode; //0 = classique, 1 = challenge, 2 = infinite
	private float c_score;
	/// <summary>
	/// Always the number of entries of c_tab_race above zero, 0 to 8, and used as an index into
	/// c_multiplicateur_score_race.
	/// </summary>
	private int c_nbr_race_alive; //Plus y en a, plus Multiplicateur_Score augmente
	/// <summary>
	/// Indexed by c_nbr_race_alive, which can be 0 through 8, so the array needs at least 9
	/// entries.
	/// </summary>
	private float[] c_multiplicateur_score_race;
	/// <summary>
	/// Raised by spawning, laying and hatching, lowered when a foreign egg is destroyed, and
	/// compared against c_saturation_next_strate to unlock the next stratum.
	/// </summary>
	private float c_saturation; //Si trop haut, prend le pouvoir
	/// <summary>
	/// Multiplied by c_coef_scale_strate on each new stratum; Calcul_Saturation_Next_Strate derives
	/// a sector area from it.
	/// </summary>
	private float c_rayon_strate;
	private float c_saturation_next_strate;//12 secteur de 30°
	/// <summary>
	/// Starts at 0 except in mode 1, where the constructor picks 3 to 5 pre-built strata.
	/// </summary>
	private int c_strate; //Strate actuel, proportionel à la valeur du rayon.
	/// <summary>
	/// The two zoom bounds slide up together: each new stratum copies the upper bound into the
	/// lower one and multiplies the upper by c_coef_scale_strate.
	/// </summary>
	private float c_borne_zoom_inferieure;
	private float c_borne_zoom_superieure;

	/// <summary>
	/// Race that the next stratum change will spawn; starting creatures are chosen so they never
	/// share this race.
	/// </summary>
	private int c_next_race;
	/// <summary>
	/// One counter per race, 0 to 7; only whether an entry is zero or positive matters to
	/// MAJ_Nbr_Race_Alive and Determine_Next_Race.
	/// </summary>
	private int[] c_tab_race;
	
	private int c_nbr_ponte;
	
	private GUIText c_guitext_temps_restant;
	private GUIText c_guitext_score;
	private GUIText c_guitext_multiplicateur;
	private GUIText c_guitext_game_over;

	private int c_nombre_etres_initiaux;

	/// <summary>
	/// True while the game runs; MAJ_Nbr_Race_Alive sets it to false when fewer than two races
	/// remain.
	/// </summary>
	private bool c_etat_partie;
	private bool c_relance_cycle;
	private float c_timer_cycle;
	private float c_next_phase_cycle;
	private int c_phase_cycle; //0 = ponte, 1,2 = rien, 3 = eclosion
	/// <summary>
	/// True only during the active part of Lancement_Pulse, the window in which the
	/// Calcul_Influence methods apply forces.
	/// </summary>
	private bool c_etat_pulse;
	/// <summary>
	/// True when no pulse coroutine is running, so another one may be started.
	/// </summary>
	private bool c_relance_pulse;
	/// <summary>
	/// Counts down from c_duree_pulse_total to zero during a pulse; the force curve is evaluated
	/// against it.
	/// </summary>
	private float c_timer_pulse;
	/// <summary>
	/// Set to 300 seconds by every mode and extended by Modification_Transition_Strate on each
	/// stratum change.
	/// </summary>
	private float c_timer_partie;
	
	private int c_vitesse_jeu;
	
	private float c_duree_pulse_total;
	private float c_duree_pulse_light;
	private AnimationCurve c_pulse_curve;
	private float c_modif_distance_pulse;
	private float c_modif_force_pulse;
	private float c_augmentation_saturation;//Augmentation à chaque ponte d'oeuf
	private float c_augmentation_score;// Par ponte d'Oeuf
	private float c_duree_ponte;
	private float c_duree_eclosion;
	private float c_duree_perte_vie;
	private float c_range_detect;
	private int c_nbr_pv_etre;
	private float c_coef_scale_strate;
	private float c_saturation_strate_1;
	private float c_gain_temps_fixe;
	private float c_gain_temps_par_strate;
	
	/// <summary>
	/// Stores all scene objects, textures and tuning values, derives the starting stratum values
	/// from p_radius_initial, then builds the mode-specific start through Initialisation_Partie.
	/// </summary>
	public Partie(GameObject p_avatar, GameObject p_avatar_halo, GameObject p_modele_oeuf, GameObject p_modele_etre, GameObject p_cylindre_murs, GameObject p_mur, GameObject p_masque_strate, GameObject p_masque_next_strate, GameObject p_spawn_nord, GameObject p_spawn_est, GameObject p_spawn_sud, GameObject p_spawn_ouest, GameObject[] p_tab_background, GameObject p_audio_event, Texture[] p_tab_texture_avatar, Texture[] p_tab_texture_halo_avatar, Texture[] p_tab_texture_oeuf, Texture[] p_tab_texture_oeuf_blink, Texture[] p_tab_texture_oeuf_eclosion, Texture[] p_tab_texture_etre, Texture[] p_tab_texture_etre_blink, Texture[] p_tab_texture_strate, Texture[] p_tab_texture_strate_blink, Texture[] p_tab_texture_strate_explosion, AudioClip[] p_tab_audio_clip, GUIText p_guitext_score, GUIText p_guitext_multiplicateur, GUIText p_guitext_game_over, int p_id_mode, int p_nombre_etres_initiaux, float p_duree_pulse_total, float p_duree_pulse_light, AnimationCurve p_pulse_curve, float p_modif_distance_pulse, float p_modif_force_pulse, float p_augmentation_saturation, float p_augmentation_score, float[] p_multiplicateur_score_race, float p_duree_ponte, float p_duree_eclosion, float p_duree_perte_vie, float p_range_detect, int p_nbr_pv_etre, float p_radius_initial, float p_coef_scale_strate, float p_saturation_strate_1, float p_gain_temps_fixe, float p_gain_temps_par_strate)
	{
		c_avatar=p_avatar;
		c_avatar_halo=p_avatar_halo;
		// The halo starts hidden; the avatar starts in state 2, the attracting state.
		c_avatar_halo.active=false;
		c_etat_avatar=2;
		
		c_modele_oeuf=p_modele_oeuf;
		c_modele_etre=p_modele_etre;
		
		c_cylindre_murs=p_cylindre_murs;
		c_mur=p_mur;
		c_masque_strate=p_masque_strate;
		c_masque_next_strate=p_masque_next_strate;
		c_spawn_nord=p_spawn_nord;
		c_spawn_est=p_spawn_est;
		c_spawn_sud=p_spawn_sud;
		c_spawn_ouest=p_spawn_ouest;
		c_tab_background=p_tab_background;
		c_audio_event=p_audio_event;
		
		c_tab_texture_avatar=p_tab_texture_avatar;
		c_tab_texture_halo_avatar=p_tab_texture_halo_avatar;
		c_tab_texture_oeuf=p_tab_texture_oeuf;
		c_tab_texture_oeuf_blink=p_tab_texture_oeuf_blink;
		c_tab_texture_oeuf_eclosion=p_tab_texture_oeuf_eclosion;
		c_tab_texture_etre=p_tab_texture_etre;
		c_tab_texture_etre_blink=p_tab_texture_etre_blink;
		c_tab_texture_strate=p_tab_texture_strate;
		c_tab_texture_strate_blink=p_tab_texture_strate_blink;
		c_tab_texture_strate_explosion=p_tab_texture_strate_explosion;
		
		c_tab_audio_clip=p_tab_audio_clip;
		
		c_guitext_score=p_guitext_score;
		c_guitext_multiplicateur=p_guitext_multiplicateur;
		c_guitext_game_over=p_guitext_game_over;
		
		c_nombre_etres_initiaux=p_nombre_etres_initiaux;
		
		c_duree_pulse_total=p_duree_pulse_total;
		c_duree_pulse_light=p_duree_pulse_light;
		c_pulse_curve=p_pulse_curve;
		c_modif_distance_pulse=p_modif_distance_pulse;
		c_modif_force_pulse=p_modif_force_pulse;
		c_augmentation_score=p_augmentation_score;
		
		c_duree_ponte=p_duree_ponte;
		c_duree_eclosion=p_duree_eclosion;
		c_duree_perte_vie=p_duree_perte_vie;
		c_range_detect=p_range_detect;
		c_nbr_pv_etre=p_nbr_pv_etre;
		c_coef_scale_strate=p_coef_scale_strate;
		c_saturation_strate_1=p_saturation_strate_1;
		c_gain_temps_fixe=p_gain_temps_fixe;
		c_gain_temps_par_strate=p_gain_temps_par_strate;
		
		c_id_mode=p_id_mode;
		c_score=0;
		c_nbr_race_alive=0;
		c_multiplicateur_score_race=p_multiplicateur_score_race;
		c_augmentation_saturation=p_augmentation_saturation;
		c_saturation=0;

		c_rayon_strate=p_radius_initial;
		c_saturation_next_strate=c_saturation_strate_1;
		c_strate=0;
		// Example: a radius of 10 with a coefficient of 1.5 gives zoom bounds of 11 and 16.5.
		c_borne_zoom_inferieure=p_radius_initial+1;
		c_borne_zoom_superieure=c_borne_zoom_inferieure*c_coef_scale_strate;
		
		// The int overload of Random.Range excludes its upper bound, so this draws a race from 0
		// to 7.
		c_next_race=UnityEngine.Random.Range (0,8);
		c_tab_race=new int[8];
		for(int x=0;x<8;x++){
			c_tab_race[x]=0;
		}
		c_nbr_ponte=0;
		
		
		c_guitext_score=p_guitext_score;		
						
		c_etat_partie=true;
		
		/* Variables des cycles */
		
		c_etat_pulse=false;
		c_timer_pulse=p_duree_pulse_total;
		c_relance_pulse=true;
		
		c_vitesse_jeu=3;
		
		// Initialisation_Partie is virtual, so an override in a derived class runs here, before
		// that class's own constructor body.
		Initialisation_Partie();
	}
	
	public virtual void Initialisation_Partie()
	{
		// Only modes 0, 1 and 2 create c_tab_oeuf and c_tab_etre; any other id leaves both lists
		// null.
		switch (c_id_mode){
			case 0:
				//-----Mode Classique-----
				/*Settings*/
				Initialisation_Murs(c_rayon_strate);
				
				/*Oeufs & Etres*/	
				c_tab_oeuf=new List<Oeuf>();
				c_tab_etre=new List<Etre>();
				Initialisation_Etres();
				
				c_timer_partie=300.0f;
				break;
			case 1:
				//-----Mode Story-----
				/*Oeufs & Etres*/	
				c_tab_oeuf=new List<Oeuf>();
				c_tab_etre=new List<Etre>();
				
				// Upper bound is exclusive, so 3, 4 or 5 strata are built; the spawn-position
				// chain below covers i up to 4, which is exactly enough.
				c_strate=UnityEngine.Random.Range(3,6);
				// Races are drawn without replacement from this list, which excludes c_next_race,
				// so each pre-built stratum gets a different race.
				List<int> v_tab_race_possible=new List<int>{0,1,2,3,4,5,6,7};
				v_tab_race_possible.Remove(c_next_race);
				int v_indice_tab;
				int v_race_tmp;
				Oeuf v_oeuf_tmp=null;
				Etre v_etre_tmp=null;
				for(int i=0;i<c_strate;i++){//Générer par strate
					// Each pass applies the same growth as one stratum change in
					// Verif_Passage_Strate: the radius scales by the coefficient and the
					// saturation target by its square.
					c_rayon_strate*=c_coef_scale_strate;
					c_saturation_next_strate*=(c_coef_scale_strate*c_coef_scale_strate);
					c_borne_zoom_inferieure=c_borne_zoom_superieure;
					c_borne_zoom_superieure*=c_coef_scale_strate;
					
					// Camera size and avatar scale are updated on every pass, so after 4 passes
					// the avatar is scaled by the coefficient to the fourth power.
					Camera.main.orthographicSize=c_borne_zoom_inferieure;
					c_avatar.transform.localScale=c_avatar.transform.localScale*c_coef_scale_strate;
					
					//Générer Etre 3.x
					
					v_indice_tab=UnityEngine.Random.Range(0,v_tab_race_possible.Count);
					v_race_tmp=v_tab_race_possible[v_indice_tab];
					
					Debug.Log("v_race_tmp : "+v_race_tmp);
					Debug.Log("v_indice_tab : "+v_indice_tab);
					Debug.Log("v_tab_race_possible.length : "+v_tab_race_possible.Count);
					
					
					v_tab_race_possible.RemoveAt(v_indice_tab);
					
					Vector3 v_spawn_position=new Vector3();
					if(i==0)
						v_spawn_position=new Vector3(0.0f,0.0f,0.0f);
					else if(i==1)
						v_spawn_position=new Vector3(5.0f,0.0f,0.0f);
					else if(i==2)
						v_spawn_position=new Vector3(-5.0f,0.0f,0.0f);
					else if(i==3)
						v_spawn_position=new Vector3(0.0f,5.0f,0.0f);
					else if(i==4)
						v_spawn_position=new Vector3(0.0f,-5.0f,0.0f);
					
					
					// The texture index is the race times 7; the Etre arguments match those used
					// elsewhere for newly spawned creatures.
					v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[v_race_tmp*7],v_race_tmp,c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,5.0f,30.0f,0,c_range_detect,v_spawn_position);
					c_tab_etre.Add(v_etre_tmp);
					//AJouter d'autres etres Voisins
					v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[v_race_tmp*7],v_race_tmp,c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,5.0f,30.0f,0,c_range_detect,v_spawn_position);
					c_tab_etre.Add(v_etre_tmp);					
					
					//Générer Oeuf 3.x
					v_oeuf_tmp=new Oeuf(c_tab_oeuf.Count,c_modele_oeuf,c_tab_texture_oeuf[v_race_tmp*8],v_race_tmp,c_duree_eclosion,50,v_spawn_position);
					c_tab_oeuf.Add(v_oeuf_tmp);
					v_oeuf_tmp=new Oeuf(c_tab_oeuf.Count,c_modele_oeuf,c_tab_texture_oeuf[v_race_tmp*8],v_race_tmp,c_duree_eclosion,50,v_spawn_position);
					c_tab_oeuf.Add(v_oeuf_tmp);
					v_oeuf_tmp=new Oeuf(c_tab_oeuf.Count,c_modele_oeuf,c_tab_texture_oeuf[v_race_tmp*8],v_race_tmp,c_duree_eclosion,50,v_spawn_position);
					c_tab_oeuf.Add(v_oeuf_tmp);
					
					// 5 matches what this pass created for the race: two Etre plus three Oeuf.
					c_tab_race[v_race_tmp]=5;
				}
				// Walls are built once, after the loop, at the final radius reached by all
				// pre-built strata.
				Initialisation_Murs(c_rayon_strate);
				
				// Example: with 4 strata and c_augmentation_saturation at 2, saturation starts at
				// 20.
				c_saturation+=c_augmentation_saturation*c_strate*2.5f;
				
				// Four or five distinct races were set above, so this call never ends the game
				// here.
				MAJ_Nbr_Race_Alive();
				c_timer_partie=300.0f;
 				break;
			case 2:
				//-----Mode Infinite-----
				/*Settings*/
				Initialisation_Murs(c_rayon_strate);
				
				/*Oeufs & Etres*/	
				c_tab_oeuf=new List<Oeuf>();
				c_tab_etre=new List<Etre>();
				Initialisation_Etres();
				c_timer_partie=300.0f;
				break;
		}
	}
	//Initialise Murs
	public virtual void Initialisation_Murs(float p_rayon_ini)
	{
		// One wall is placed per vertex normal of the cylinder mesh, so the mesh's vertex count
		// sets how many walls are built.
		Mesh v_mesh_cylindre = c_cylindre_murs.GetComponent<MeshFilter>().mesh;
		Vector3[] v_normals = v_mesh_cylindre.normals;
		GameObject tmp_mur=null;
		for(int x=0;x<v_normals.Length;x++){
			// A normal scaled by the radius puts the wall on a circle of that radius around the
			// origin.
			tmp_mur=(GameObject)UnityEngine.Object.Instantiate(c_mur,v_normals[x]*p_rayon_ini,Quaternion.identity);
			// LookAt turns the wall to face the centre, and the extra 90 degrees about X tilts it;
			// parenting to the cylinder lets Modification_Transition_Strate scale all walls at
			// once.
			tmp_mur.transform.LookAt(new Vector3(0,0,0));
			tmp_mur.transform.Rotate(90,0,0);
			tmp_mur.transform.parent=c_cylindre_murs.transform;
		}
		
		// Spawn points are always reset to 6.5 units from the centre, whatever radius was passed.
		c_spawn_nord.transform.position=new Vector3(0.0f,6.5f,0.0f);
		c_spawn_est.transform.position=new Vector3(6.5f,0.0f,0.0f);
		c_spawn_sud.transform.position=new Vector3(0.0f,-6.5f,0.0f);
		c_spawn_ouest.transform.position=new Vector3(-6.5f,0.0f,0.0f);
		
		// Example: a radius of 10 gives a mask scale of 3, and the next-stratum mask is 3 times
		// c_coef_scale_strate.
		float masque_scale=3*p_rayon_ini/10;
		c_masque_strate.transform.localScale=new Vector3(masque_scale,masque_scale,masque_scale);
		c_masque_next_strate.transform.localScale=new Vector3(masque_scale*c_coef_scale_strate,masque_scale*c_coef_scale_strate,masque_scale*c_coef_scale_strate);
		
		//MATERIAL DU MASQUE
		Debug.Log("Next Race : "+c_next_race);
		// Strata textures use a stride of 4 per race, selected by the race the next stratum will
		// bring.
		c_masque_strate.renderer.material.SetTexture("_MainTex",c_tab_texture_strate[c_next_race*4]);
	}
	//Initialise Oeufs
	public virtual void Initialisation_Oeufs()
	{
		
	}
	
	//Initialise Etres M1 : 
	public virtual void Initialisation_Etres()
	{
		// Rejection sampling: redraw until the first race differs from c_next_race, then until the
		// second differs from both.
		int v_race_1=UnityEngine.Random.Range(0,8);
		while(v_race_1==c_next_race)
			v_race_1=UnityEngine.Random.Range(0,8);
		
		int v_race_2=UnityEngine.Random.Range(0,8);
		while(v_race_2==c_next_race || v_race_2==v_race_1)
			v_race_2=UnityEngine.Random.Range(0,8);
		Etre v_etre_tmp=null;
		// The two founders are placed symmetrically at x = -4 and x = 4.
		v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[v_race_1*7],v_race_1,c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,5.0f,30.0f,0,c_range_detect,new Vector3(-4.0f,0.0f,0.0f));
		c_tab_etre.Add(v_etre_tmp);
		v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[v_race_2*7],v_race_2,c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,5.0f,30.0f,0,c_range_detect,new Vector3(4.0f,0.0f,0.0f));
		c_tab_etre.Add(v_etre_tmp);
		
		// Two creatures were added, so saturation rises by twice the per-spawn increment.
		c_saturation+=c_augmentation_saturation*2;
		
		c_tab_race[v_race_1]=1;
		c_tab_race[v_race_2]=1;
		
		// Exactly two races are alive here, one above the game-over threshold.
		MAJ_Nbr_Race_Alive();
	}
	
	//Déclanche cycle pulse
	public virtual IEnumerator Lancement_Pulse()
	{
		// Clearing c_relance_pulse first marks a pulse as running until the coroutine ends.
		c_relance_pulse=false;
		c_timer_pulse=c_duree_pulse_total;
		// Example: with a total of 3 s and a light part of 1 s, the first 2 s only count down and
		// the last 1 s has c_etat_pulse true.
		while(c_timer_pulse>c_duree_pulse_light){
			c_timer_pulse-=Time.deltaTime;
			yield return null;
		}
		c_etat_pulse=true;
		// Time.deltaTime is subtracted once per frame, so the timer can end slightly below zero.
		while(c_timer_pulse>0){
			c_timer_pulse-=Time.deltaTime;
			yield return null;
		}
		// Restoring both flags ends the force window and lets the next pulse be started.
		c_etat_pulse=false;
		c_relance_pulse=true;
	}
	

	public virtual void MAJ_Nbr_Race_Alive()
	{
		int v_compteur=0;
		// A race counts as alive as soon as its counter is positive, whether from creatures or
		// from eggs.
		for(int i=0;i<8;i++)
			if(c_tab_race[i]>0)
				v_compteur++;
		c_nbr_race_alive=v_compteur;
		
		// The displayed multiplier is the array entry for the current number of living races.
		c_guitext_multiplicateur.text=string.Empty+c_multiplicateur_score_race[c_nbr_race_alive];
		
		//Game Over Ouai ouai je fais un mini game over
		if(c_nbr_race_alive<2)
		{
			c_guitext_game_over.text="GAME OVER\nOnly One\nSpecies Left";
			c_etat_partie=false;
		}
	}
	
	public virtual void Ponte(Etre p_etre)
	{
		// A returned -1 means no egg slot is free and the list must grow.
		int indice_oeuf=Verif_Place_Dispo_Oeuf();
		Oeuf v_oeuf_tmp=null;
		if(indice_oeuf!=-1)
		{
			// The egg appears at the position of the creature's Get_GO_Queue object and takes its
			// race.
			v_oeuf_tmp=new Oeuf(indice_oeuf,c_modele_oeuf,c_tab_texture_oeuf[(p_etre.Get_Race())*8],(p_etre.Get_Race()),c_duree_eclosion,50,p_etre.Get_GO_Queue().transform.position);
			c_tab_oeuf[indice_oeuf]=v_oeuf_tmp;
		}else{
			v_oeuf_tmp=new Oeuf(c_tab_oeuf.Count,c_modele_oeuf,c_tab_texture_oeuf[(p_etre.Get_Race())*8],(p_etre.Get_Race()),c_duree_eclosion,50,p_etre.Get_GO_Queue().transform.position);
			c_tab_oeuf.Add(v_oeuf_tmp);
		}		
		c_nbr_ponte++;
		// Laying adds one sixth of the increment; Eclosion adds the other five sixths, so a
		// hatched egg adds exactly c_augmentation_saturation in total.
		c_saturation+=c_augmentation_saturation/6;
		
		int v_tmp=p_etre.Get_Race();
		// Counting the egg here is what lets a race with only eggs left still count as alive.
		c_tab_race[v_tmp]=c_tab_race[v_tmp]+1;
		MAJ_Nbr_Race_Alive();
	}
	public virtual int Verif_Place_Dispo_Oeuf()
	{
		bool v_flag=false;
		int compteur=-1;
		// The flag stops the loop at the first match, so the lowest free index wins.
		for(int i=0;i<c_tab_oeuf.Count && !v_flag ;i++)
		{
			if(c_tab_oeuf[i].Get_Etat()==0)
			{
				compteur=i;
				v_flag=true;
			}
		}
		return compteur;
	}
	
	public virtual void Eclosion(Oeuf p_oeuf)
	{
		// Despite its name, this holds a texture index: race times c_nbr_pv_etre.
		int v_race=(p_oeuf.Get_Race())*c_nbr_pv_etre;
		
		int indice=Verif_Place_Dispo_Etre();
		Etre v_etre_tmp=null;
		if(indice!=-1)
		{
			// Hatched creatures receive 10 where spawned ones receive 5 in the same argument
			// position.
			v_etre_tmp=new Etre(indice,c_modele_etre,c_tab_texture_etre[v_race],p_oeuf.Get_Race(),c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,10,30,0,c_range_detect,p_oeuf.Get_GO().transform.position);
			c_tab_etre[indice]=v_etre_tmp;
		}else{
			v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[v_race],p_oeuf.Get_Race(),c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,10,30,0,c_range_detect,p_oeuf.Get_GO().transform.position);
			c_tab_etre.Add(v_etre_tmp);
		}
		
		//MAJ SCORE
		c_saturation+=c_augmentation_saturation-c_augmentation_saturation/6;
		// Score uses the multiplier of the current living-race count: with a 10-point increment
		// and a multiplier of 1.5, each hatch adds 15.
		c_score+=c_augmentation_score*c_multiplicateur_score_race[c_nbr_race_alive];
		c_guitext_score.text=string.Empty+c_score;
	}
	public virtual int Verif_Place_Dispo_Etre()
	{
		bool v_flag=false;
		int compteur=-1;
		// Same first-free-slot search as Verif_Place_Dispo_Oeuf, applied to creatures.
		for(int i=0;i<c_tab_etre.Count && !v_flag ;i++)
		{
			if(c_tab_etre[i].Get_Etat()==0)
			{
				compteur=i;
				v_flag=true;
			}
		}
		return compteur;
	}
	
	/// <summary>
	/// Both parameters are list indices, not ids, and must be in range of c_tab_etre and
	/// c_tab_oeuf.
	/// </summary>
	public virtual void Verif_Collision_Etre(int p_etre, int p_oeuf)
	{
		int v_race=c_tab_etre[p_etre].Get_Race();
		int v_race_oeuf=c_tab_oeuf[p_oeuf].Get_Race();
		
		// A creature touching an egg of its own race has no effect.
		if(v_race!=v_race_oeuf){
			// Only eggs in state 2 or 3 react; setting state 4 keeps the same egg from being
			// counted twice.
			if(c_tab_oeuf[p_oeuf].Get_Etat()==2 || c_tab_oeuf[p_oeuf].Get_Etat()==3)
			{
				c_tab_oeuf[p_oeuf].Set_Etat(4);
				// The creature is restored to full health and its life-loss timer rearmed, and its
				// texture reset to the full-health entry.
				c_tab_etre[p_etre].Set_PV_Actuels(c_tab_etre[p_etre].Get_PV_Max());
				c_tab_etre[p_etre].Set_Timer_Perte_Vie(c_tab_etre[p_etre].Get_Duree_Perte_Vie());
				int v_tmp=c_tab_etre[p_etre].Get_Race()*c_tab_etre[p_etre].Get_PV_Max();
				c_tab_etre[p_etre].Get_GO().renderer.material.SetTexture("_MainTex",c_tab_texture_etre[v_tmp]);
				
				// Removes the share that Ponte added for this egg, since it will not hatch.
				c_saturation-=c_augmentation_saturation/6;
				
				int v_race_etre=c_tab_oeuf[p_oeuf].Get_Race();
				// Decrements the egg's race; if that was its last member, MAJ_Nbr_Race_Alive can
				// end the game.
				c_tab_race[v_race_etre]=c_tab_race[v_race_etre]-1;
				MAJ_Nbr_Race_Alive();
			}
		}
	}
	
	public virtual void Calcul_Influence_Oeuf(int p_oeuf_cible)
	{
		Vector3 v_deplacement;
		float v_norme;
		
		if(c_etat_pulse==true)
		{
			GameObject v_oeuf=c_tab_oeuf[p_oeuf_cible].Get_GO();
			
			//Modification vitesse pulse
			float v_force_pulse=c_pulse_curve.Evaluate(1-c_timer_pulse)/10*c_modif_force_pulse;
			
			// Direction points from the avatar to the egg, then is normalised below to a unit
			// vector.
			v_deplacement.x=v_oeuf.transform.position.x-c_avatar.transform.position.x;
			v_deplacement.y=v_oeuf.transform.position.y-c_avatar.transform.position.y;
			v_deplacement.z=v_oeuf.transform.position.z-c_avatar.transform.position.z;
			
			v_norme=Mathf.Sqrt((c_avatar.transform.position.x-v_oeuf.transform.position.x)*(c_avatar.transform.position.x-v_oeuf.transform.position.x)+(c_avatar.transform.position.y-v_oeuf.transform.position.y)*(c_avatar.transform.position.y-v_oeuf.transform.position.y)+(c_avatar.transform.position.z-v_oeuf.transform.position.z)*(c_avatar.transform.position.z-v_oeuf.transform.position.z));
			
			// An egg exactly on the avatar gets a zero direction, avoiding a division by zero.
			if(v_norme==0)
			{
				v_deplacement.x=0;
				v_deplacement.y=0;
				v_deplacement.z=0;
			}else{
				v_deplacement.x=v_deplacement.x/v_norme;
				v_deplacement.y=v_deplacement.y/v_norme;
				v_deplacement.z=v_deplacement.z/v_norme;
			}
			
			// Repelling adds the force along the direction away from the avatar; attracting
			// subtracts it, pulling the egg toward the avatar.
			if(c_etat_avatar == 1){//repousse
				Vector3 v_vitesse=v_oeuf.rigidbody.velocity;
				v_vitesse.x=v_vitesse.x+v_deplacement.x*v_force_pulse;
				v_vitesse.y=v_vitesse.y+v_deplacement.y*v_force_pulse;
				v_vitesse.z=v_vitesse.z+v_deplacement.z*v_force_pulse;
				v_oeuf.rigidbody.velocity=v_vitesse;
			}else if(c_etat_avatar==2){//attire
				Vector3 v_vitesse=v_oeuf.rigidbody.velocity;
				v_vitesse.x=v_vitesse.x-v_deplacement.x*v_force_pulse;
				v_vitesse.y=v_vitesse.y-v_deplacement.y*v_force_pulse;
				v_vitesse.z=v_vitesse.z-v_deplacement.z*v_force_pulse;
				v_oeuf.rigidbody.velocity=v_vitesse;
			}
		}
	}
	
	public virtual void Calcul_Influence_Etre(int p_etre_cible)
	{
		Vector3 v_deplacement;
		float v_norme;
		
		
		if(c_etat_pulse==true)
		{
			GameObject v_etre=c_tab_etre[p_etre_cible].Get_GO();
			// Same force formula as for eggs, so eggs and creatures receive equal velocity changes
			// at the same distance direction.
			float v_force_pulse=c_pulse_curve.Evaluate(1-c_timer_pulse)/10*c_modif_force_pulse;
			
			v_deplacement.x=v_etre.transform.position.x-c_avatar.transform.position.x;
			v_deplacement.y=v_etre.transform.position.y-c_avatar.transform.position.y;
			v_deplacement.z=v_etre.transform.position.z-c_avatar.transform.position.z;
			
			v_norme=Mathf.Sqrt((c_avatar.transform.position.x-v_etre.transform.position.x)*(c_avatar.transform.position.x-v_etre.transform.position.x)+(c_avatar.transform.position.y-v_etre.transform.position.y)*(c_avatar.transform.position.y-v_etre.transform.position.y)+(c_avatar.transform.position.z-v_etre.transform.position.z)*(c_avatar.transform.position.z-v_etre.transform.position.z));
			
			// Zero distance yields no push rather than a division by zero.
			if(v_norme==0)
			{
				v_deplacement.x=0;
				v_deplacement.y=0;
				v_deplacement.z=0;
			}else{
				v_deplacement.x=v_deplacement.x/v_norme;
				v_deplacement.y=v_deplacement.y/v_norme;
				v_deplacement.z=v_deplacement.z/v_norme;
			}
			
			// The change is added to the current rigidbody velocity, so repeated frames of the
			// pulse accumulate.
			if(c_etat_avatar == 1){//repousse
				Vector3 v_vitesse=v_etre.rigidbody.velocity;
				v_vitesse.x=v_vitesse.x+v_deplacement.x*v_force_pulse;
				v_vitesse.y=v_vitesse.y+v_deplacement.y*v_force_pulse;
				v_vitesse.z=v_vitesse.z+v_deplacement.z*v_force_pulse;
				v_etre.rigidbody.velocity=v_vitesse;
			}else if(c_etat_avatar==2){//attire
				Vector3 v_vitesse=v_etre.rigidbody.velocity;
				v_vitesse.x=v_vitesse.x-v_deplacement.x*v_force_pulse;
				v_vitesse.y=v_vitesse.y-v_deplacement.y*v_force_pulse;
				v_vitesse.z=v_vitesse.z-v_deplacement.z*v_force_pulse;
				v_etre.rigidbody.velocity=v_vitesse;
			}
		}
	}
	
	//Faire comme si on avait un mask par secteur plutot que pour toute la strate
	public virtual float Calcul_Saturation_Next_Strate(){
		// Area of one 30-degree sector, a twelfth of a disc of the current radius; example: radius
		// 10 gives about 26.18.
		return c_rayon_strate*c_rayon_strate*Mathf.PI/12;
	}
	
	public virtual void Verif_Passage_Strate(){
		Debug.Log("Strate : "+c_strate);
		Debug.Log("Saturation : "+c_saturation);
		Debug.Log("Objectif Saturation : "+c_saturation_next_strate);
		// State 2 from the mask means the growth animation has finished, so this branch completes
		// a change started by the branch below.
		if( ((Transition_Masque)c_masque_strate.GetComponent(typeof(Transition_Masque))).Get_Etat_Transition() == 2){
			((Transition_Masque)c_masque_strate.GetComponent(typeof(Transition_Masque))).Set_Etat_Transition(0);
			
			// Plays one of the first four clips at random; the clip array needs at least four
			// entries.
			c_audio_event.audio.clip=c_tab_audio_clip[UnityEngine.Random.Range(0,4)];
			c_audio_event.audio.Play();
			Modification_Transition_Strate();
			// In mode 2 the board is wiped and restarted at each stratum change.
			if(c_id_mode==2)
				Reset_Strate();
			// Picking the next race after spawning lets the race just added be excluded, since its
			// counter is now positive.
			Determine_Next_Race();
		}else if(c_saturation>=c_saturation_next_strate){
			c_strate++;
			Debug.Log("Déblocage strate : "+c_strate);
			
			c_rayon_strate*=c_coef_scale_strate;
			// The target grows with the square of the coefficient, matching the area growth;
			// example: coefficient 2 multiplies it by 4.
			c_saturation_next_strate*=(c_coef_scale_strate*c_coef_scale_strate);
			((Transition_Masque)c_masque_strate.GetComponent(typeof(Transition_Masque))).Set_Etat_Transition(1);
		}
	}
	
	public virtual void Modification_Transition_Strate()
	{		
		// Example: reaching stratum 2 with 10 s per stratum and 20 s fixed adds 40 s to the game
		// timer.
		c_timer_partie+=(c_strate*c_gain_temps_par_strate+c_gain_temps_fixe);
		
		// Spawn positions are read before the cylinder and masks are rescaled below.
		Vector3 v_spawn_point_1 = c_spawn_nord.transform.position;
		Vector3 v_spawn_point_2 = c_spawn_est.transform.position;
		Vector3 v_spawn_point_3 = c_spawn_sud.transform.position;
		Vector3 v_spawn_point_4 = c_spawn_ouest.transform.position;
		
		// Scaling the cylinder scales every wall parented to it by Initialisation_Murs.
		c_cylindre_murs.transform.localScale=c_cylindre_murs.transform.localScale*c_coef_scale_strate;
		c_masque_strate.transform.localScale=c_masque_strate.transform.localScale*c_coef_scale_strate;
		c_masque_next_strate.transform.localScale=c_masque_next_strate.transform.localScale*c_coef_scale_strate;
		
		c_borne_zoom_inferieure=c_borne_zoom_superieure;
		c_borne_zoom_superieure*=c_coef_scale_strate;
		
		//Ajouter etres
		if(c_id_mode != 2){
		//Nord
		Etre v_etre_tmp=null;
		v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[c_next_race*7],c_next_race,c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,5.0f,30.0f,0,c_range_detect,v_spawn_point_1);
		c_tab_etre.Add(v_etre_tmp);
		//Est
		v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[c_next_race*7],c_next_race,c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,5.0f,30.0f,0,c_range_detect,v_spawn_point_2);
		c_tab_etre.Add(v_etre_tmp);
		//Sud
		v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[c_next_race*7],c_next_race,c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,5.0f,30.0f,0,c_range_detect,v_spawn_point_3);
		c_tab_etre.Add(v_etre_tmp);
		//Ouest
		v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[c_next_race*7],c_next_race,c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,5.0f,30.0f,0,c_range_detect,v_spawn_point_4);
		c_tab_etre.Add(v_etre_tmp);
		
		//BONUS SATU
		c_saturation+=c_augmentation_saturation*4;
		
		// The counter only rises by one for the four new creatures.
		c_tab_race[c_next_race]=c_tab_race[c_next_race]+1;
		MAJ_Nbr_Race_Alive();
		}
	}
	
	public virtual void Determine_Next_Race()
	{
		List<int> v_ensemble_race_absente=new List<int>();
		
		for(int x=0;x<8;x++){
			// Only races with a zero counter are candidates; when every race is present,
			// c_next_race keeps its previous value.
			if(c_tab_race[x]==0)
				v_ensemble_race_absente.Add(x);
		}
		
		if(v_ensemble_race_absente.Count>0)
			c_next_race=v_ensemble_race_absente[UnityEngine.Random.Range(0,v_ensemble_race_absente.Count)];
		//Material du masque
		c_masque_strate.renderer.material.SetTexture("_MainTex",c_tab_texture_strate[c_next_race*4]);
		
	}
	
	//Reset la partie à chaque strate en mode debug
	public virtual void Reset_Strate()
	{
		// Saturation restarts from the number of surviving races, one per respawned creature
		// below.
		c_saturation=0;//Balance de points 
		int i;
		i=0;
		bool[] v_ensemble_race_reste=new bool[]{false,false,false,false,false,false,false,false};
		
		//Determiner race historique + next race
		for(;i<8;i++){
			if(c_tab_race[i]>0)
				v_ensemble_race_reste[i]=true;
			c_tab_race[i]=0;
		}
		// The race just brought in by the stratum change is kept even if its counter was zero.
		v_ensemble_race_reste[c_next_race]=true;
		
		//Destroy All Etre
		
		i=0;
		for(;i<c_tab_etre.Count;i++){
			// Game objects are destroyed before the lists are cleared, so no entry is left
			// pointing at a removed object.
			UnityEngine.Object.Destroy(c_tab_etre[i].Get_GO());
		}
		c_tab_etre.Clear();
		
		
		i=0;
		for(;i<c_tab_oeuf.Count;i++){
			UnityEngine.Object.Destroy(c_tab_oeuf[i].Get_GO());
		}
		c_tab_oeuf.Clear();
		
		//Spawn nouveaux etres
		Etre v_etre_tmp=null;
		i=0;
		for(;i<8;i++){
			if(v_ensemble_race_reste[i]){
				// Each kept race respawns as a single creature at the origin, with id equal to its
				// new index.
				v_etre_tmp=new Etre(c_tab_etre.Count,c_modele_etre,c_tab_texture_etre[i*7],i,c_duree_perte_vie,c_nbr_pv_etre,c_duree_ponte,5.0f,30.0f,0,c_range_detect,new Vector3(0,0,0));
				c_tab_etre.Add(v_etre_tmp);
				c_tab_race[i]=1;
				c_saturation+=1;
			}
		}
		// If only one race was kept, this call ends the game.
		MAJ_Nbr_Race_Alive();
	}	
	
	
	/*
		Getter
	*/
	public virtual GameObject Get_Avatar(){
		return c_avatar;
	}
	public virtual int Get_Etat_Avatar(){
		return c_etat_avatar;
	}
	public virtual GameObject Get_Avatar_Halo(){
		return c_avatar_halo;
	}
	public virtual GameObject Get_Modele_Oeuf(){
		return c_modele_oeuf;
	}
	public virtual GameObject Get_Modele_Etre(){
		return c_modele_etre;
	}
	public virtual GameObject Get_Masque_Strate(){
		return c_masque_strate;
	}
	public virtual Texture[] Get_Tab_Texture_Avatar(){
		return c_tab_texture_avatar;
	}
	public virtual Texture[] Get_Tab_Texture_Halo_Avatar(){
		return c_tab_texture_halo_avatar;
	}
	public virtual Texture[] Get_Tab_Texture_Oeuf(){
		return c_tab_texture_oeuf;
	}
	public virtual Texture[] Get_Tab_Texture_Oeuf_Blink(){
		return c_tab_texture_oeuf_blink;
	}
	public virtual Texture[] Get_Tab_Texture_Oeuf_Eclosion(){
		return c_tab_texture_oeuf_eclosion;
	}
	public virtual Texture[] Get_Tab_Texture_Etre(){
		return c_tab_texture_etre;
	}
	public virtual Texture[] Get_Tab_Texture_Etre_Blink(){
		return c_tab_texture_etre_blink;
	}
	public virtual Texture[] Get_Tab_Texture_Strate(){
		return c_tab_texture_strate;
	}
	public virtual Texture[] Get_Tab_Texture_Strate_Blink(){
		return c_tab_texture_strate_blink;
	}
	public virtual Texture[] Get_Tab_Texture_Strate_Explosion(){
		return c_tab_texture_strate_explosion;
	}
	public virtual AudioClip[] Get_Tab_Audio_Clip(){
		return c_tab_audio_clip;
	}
	public virtual List<Oeuf> Get_Tab_Oeuf(){
		return c_tab_oeuf;
	}
	public virtual List<Etre> Get_Tab_Etre(){
		return c_tab_etre;
	}
	public virtual int Get_ID_Mode(){
		return c_id_mode;
	}
	public virtual float Get_Score(){
		return c_score;
	}
	public virtual int Get_Nbr_Race_Alive(){
		return c_nbr_race_alive;
	}
	public virtual float Get_Saturation(){
		return c_saturation;
	}
	public virtual float Get_Saturation_Next_Strate(){
		return c_saturation_next_strate;
	}
	public virtual int Get_Strate(){
		return c_strate;
	}
	/// <summary>
	/// The float bound is truncated to an int here.
	/// </summary>
	public virtual int Get_Borne_Zoom_Inferieure(){
		return (int)c_borne_zoom_inferieure;
	}
	public virtual int Get_Borne_Zoom_Superieure(){
		return (int)c_borne_zoom_superieure;
	}
	public virtual int Get_Next_Race(){
		return c_next_race;
	}
	public virtual int[] Get_Tab_Race(){
		// Returns the array itself, so changes made through it alter the counters this class uses.
		return c_tab_race;
	}
	public virtual GUIText Get_GUIText_Score(){
		return c_guitext_score;
	}
	public virtual GUIText Get_GUIText_Multiplicateur(){
		return c_guitext_multiplicateur;
	}
	
	public virtual bool Get_Etat_Partie(){
		return c_etat_partie;
	}
	public virtual bool Get_Etat_Pulse(){
		return c_etat_pulse;
	}	
	public virtual float Get_Timer_Pulse(){
		return c_timer_pulse;
	}
	public virtual bool Get_Relance_Pulse(){
		return c_relance_pulse;
	}
	public virtual float Get_Duree_Pulse_Total(){
		return c_duree_pulse_total;
	}
	public virtual float Get_Duree_Pulse_Light(){
		return c_duree_pulse_light;
	}
	public virtual AnimationCurve Get_Pulse_Curve(){
		return c_pulse_curve;
	}
	public virtual float Get_Augmentation_Saturation(){
		return c_augmentation_saturation;
	}
	public virtual float Get_Augmentation_Score(){
		return c_augmentation_score;
	}
	public virtual float[] Get_Multiplicateur_Score_Race(){
		return c_multiplicateur_score_race;
	}
	public virtual float Get_Multiplicateur_Score_Race(int p_indice){
		return c_multiplicateur_score_race[p_indice];
	}
	public virtual float Get_Timer_Partie(){
		return c_timer_partie;
	}
	
	public virtual int Get_Vitesse_Jeu(){
		return c_vitesse_jeu;
	}
	
	/*
		Setter
	*/
	public virtual void Set_Etat_Avatar(int p_param){
		c_etat_avatar=p_param;
	}
	public virtual void Set_Score(float p_param){
		c_score=p_param;
	}
	public virtual void Set_Saturation(float p_param){
		c_saturation=p_param;
	}
	public virtual void Set_Strate(int p_param){
		c_strate=p_param;
	}
	public virtual void Set_Next_Race(int p_param){
		c_next_race=p_param;
	}
	public virtual void Set_Etat_Partie(bool p_param){
		c_etat_partie=p_param;
	}
	public virtual void Set_Etat_Pulse(bool p_param){
		c_etat_pulse=p_param;
	}
	public virtual void Set_Timer_Pulse(float p_param){
		c_timer_pulse=p_param;
	}
	public virtual void Set_Relance_Pulse(bool p_param){
		c_relance_pulse=p_param;
	}
	public virtual void Set_Timer_Partie(float p_param){
		c_timer_partie=p_param;
	}
	
	public virtual void Set_Vitesse_Jeu(int p_param){
		c_vitesse_jeu=p_param;
	}
}
