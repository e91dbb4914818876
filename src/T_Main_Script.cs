/*
 * Runs a timed, scripted tutorial scene. Start picks a black or white colour set from
 * Main_Manager.s_mm_choix_couleur, builds the wall ring, hides the pause menu and starts Tutorial.
 * Tutorial steps through captions with WaitForSeconds pauses and spawns Etre and Oeuf objects
 * whose own behaviour scripts are turned off, then animates them itself through helper coroutines.
 * Player input comes from coroutines (Gestion_Pulse, Gestion_Clic, Commande_Zoom) that loop while
 * their pr_is_*_allowed flag stays true, so clearing a flag ends the loop at its next frame. The
 * pulse state and the avatar polarity are exposed through the Get_ accessors and drive
 * Calcul_Influence_Oeuf/Etre, which push or pull the listed eggs and entities while a pulse is
 * live.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class T_Main_Script:MonoBehaviour
{

	public GameObject pu_avatar;
	public GameObject pu_avatar_halo;
	/// <summary>
	/// The avatar, its halo and this trigger are shown and hidden together by Activer_Commande and
	/// Desactiver_Commande.
	/// </summary>
	public GameObject pu_avatar_trigger; //Sphère collider trigger pour l'avatar
	
	/// <summary>
	/// Only entries 0 to 2 are used, one per caption line; Tutorial empties all three between steps
	/// and then fills them one at a time.
	/// </summary>
	public GUIText[] pu_tab_guitext; // guitext qui affiche et concatène les textes
	
	//menu score
	public GUIText pu_guitext_score;
	public GUIText pu_guitext_multiplicateur;
	public GUITexture pu_guitexture_score;
	
	//menu temps restant
	public GUIText pu_guitext_temps_restant;
	public GUITexture pu_guitexture_temps_restant;
	
	//menu vitesse du jeu
	public GUITexture[] pu_tab_boutons_vitesse;
	
	//modeles
	public GameObject pu_modele_oeuf;
	public GameObject pu_modele_etre;
	public GameObject pu_cylindre_murs;
	public GameObject pu_mur;
	public GameObject pu_masque_strate;
	public GameObject pu_masque_next_strate;
	
	/// <summary>
	/// Entries 0 to 2 are recoloured in Start, black when the colour choice is 0 and white
	/// otherwise.
	/// </summary>
	public GameObject[] pu_tab_background;

	// textures
	public Texture[] pu_tab_texture_oeuf; //vert et rouge;
	/// <summary>
	/// Egg textures are indexed per race: pu_tab_texture_oeuf as race*8 + growth frame (0 to 7),
	/// the blink set as race*2 + 0 or 1, and the hatching set as race*3 + 0 to 2. For example, a
	/// race 1 egg starts at pu_tab_texture_oeuf[8].
	/// </summary>
	public Texture[] pu_tab_texture_oeuf_blink;
	public Texture[] pu_tab_texture_oeuf_eclosion;
	/// <summary>
	/// Entity textures are laid out seven per race: the tutorial uses index 0, 7 and 14 for races
	/// 0, 1 and 2, and Etre_Blink reads race*7 + 6.
	/// </summary>
	public Texture[] pu_tab_texture_etre;
	public Texture[] pu_tab_texture_etre_blink;
	
	/// <summary>
	/// Black-background strata set, copied by reference into the pr_tab_texture_strate* fields when
	/// the colour choice is 0.
	/// </summary>
	public Texture[] pu_tab_texture_strate_bbg;
	public Texture[] pu_tab_texture_strate_blink_bbg;
	public Texture[] pu_tab_texture_strate_explosion_bbg;
	
	/// <summary>
	/// White-background strata set, used for any colour choice other than 0.
	/// </summary>
	public Texture[] pu_tab_texture_strate_wbg;
	public Texture[] pu_tab_texture_strate_blink_wbg;
	public Texture[] pu_tab_texture_strate_explosion_wbg;
	
	public Texture[] pu_tab_texture_halo_avatar;
	
	//boutons vitesse du jeu
	public Texture[] pu_texture_bouton_On_bbg;
	/// <summary>
	/// Button textures are indexed like pu_tab_boutons_vitesse (0 to 4); Start gives button 2 its
	/// On texture and the other four their Off texture.
	/// </summary>
	public Texture[] pu_texture_bouton_Off_bbg;
	
	public Texture[] pu_texture_bouton_On_wbg;
	public Texture[] pu_texture_bouton_Off_wbg;
	public Texture[] pu_tab_texture_next_strate;
	
	/// <summary>
	/// Every child of this object must carry a GUITexture, because both the show and hide loops
	/// dereference elem.guiTexture without a check.
	/// </summary>
	public GameObject pu_gui_menu_pause;
	
	// pulse
	public AnimationCurve pu_pulse_curve;

	// etat jeu
	private bool pr_game_is_running;
	/// <summary>
	/// Each flag keeps one input coroutine looping. The coroutine sets its flag true when it
	/// starts, and setting it false makes the loop exit on its next frame.
	/// </summary>
	private bool pr_is_pulse_allowed;
	private bool pr_is_click_allowed;
	private bool pr_is_zoom_allowed;

	// tutorial check bool
	private bool pr_is_etre_nourri = false;

	// etat_pulse
	
	private bool pr_etat_pulse;
	/// <summary>
	/// Counts down from pr_duree_pulse_total to 0 during each pulse cycle. The pulse is live while
	/// the value is in (0, 1], so 1 - pr_timer_pulse rises from 0 to 1 and is used as the position
	/// on pu_pulse_curve.
	/// </summary>
	private float pr_timer_pulse;
	/// <summary>
	/// True between pulse cycles. Gestion_Pulse starts a new Lancement_Pulse whenever it finds this
	/// flag true.
	/// </summary>
	private bool pr_relance_pulse;
	/// <summary>
	/// Each cycle lasts 1.1 s in scaled time: 0.1 s with no pulse while the timer falls from 1.1 to
	/// the light duration of 1.0, then 1.0 s with pr_etat_pulse true.
	/// </summary>
	private float pr_duree_pulse_total;
	private float pr_duree_pulse_light;

	// etat avatar

	private int pr_etat_avatar;
	/// <summary>
	/// Game clock in seconds. Gestion_Timer decreases it by Time.deltaTime and shows it as minutes
	/// and seconds, so 300 displays as "5 : 00".
	/// </summary>
	private float pr_timer_partie;

	// variables pour textures des tutoriel

	private Texture[] pr_tab_texture_strate;
	/// <summary>
	/// These fields and pr_tab_texture_strate refer to the same arrays as one colour set, not to
	/// copies, and they are chosen in Start.
	/// </summary>
	private Texture[] pr_tab_texture_strate_blink;
	private Texture[] pr_tab_texture_strate_explosion;
	
	/// <summary>
	/// The helper coroutines and the influence methods reach eggs and entities by index into these
	/// lists, so index 0 must exist when they run.
	/// </summary>
	private List<Oeuf> pr_tab_oeuf;
	private List<Etre> pr_tab_etre;
	
	/// <summary>
	/// The field is static, so its value lasts across scene loads; Start resets it to false for
	/// that reason.
	/// </summary>
	[System.NonSerialized ] 
	public static bool s_pause = false;
	
	void Start(){
		pr_etat_pulse = false;
		// Starts equal to the full cycle length, so the timer reads as idle until the first
		// Lancement_Pulse runs.
		pr_timer_pulse = 1.100f;
		// True at start, so the first Gestion_Pulse iteration launches a pulse at once.
		pr_relance_pulse = true;
		pr_duree_pulse_total = 1.100f;
		pr_duree_pulse_light = 1.000f;
		
		// Polarity 2 is the starting state. In the influence methods, 2 pulls targets toward the
		// avatar and 1 pushes them away.
		pr_etat_avatar = 2;
		pr_timer_partie = 300.0f;
		
		pr_tab_oeuf = new List<Oeuf>();
		pr_tab_etre = new List<Etre>();

		// pr_game_is_running is never cleared in this class, so Gestion_Timer keeps running until
		// the scene is unloaded.
		pr_game_is_running = true;
		pr_is_pulse_allowed = false;
		pr_is_click_allowed = false;
		pr_is_zoom_allowed = false;
		pr_is_etre_nourri = false;
		
		// Clears a pause state that may be left over from a previous scene, because the static
		// field outlives scene loads.
		s_pause = false;
		
		// 5.5 is the zoom-in limit used by Commande_Zoom, so the scene opens fully zoomed in.
		Camera.main.orthographicSize = 5.5f;
		
		// Choice 0 selects the black-background assets; any other value selects the white ones.
		if(Main_Manager.s_mm_choix_couleur == 0)
		{
			pu_tab_background[0].renderer.material.color = new Color(0,0,0);//noir
			pu_tab_background[1].renderer.material.color = new Color(0,0,0);
			pu_tab_background[2].renderer.material.color = new Color(0,0,0);
			
			pu_masque_next_strate.renderer.material.SetTexture("_MainTex", pu_tab_texture_next_strate[0]);
			pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_bbg[0];
			pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_bbg[1];
			pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_On_bbg[2];
			pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_bbg[3];
			pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_bbg[4];
			// This assignment must come before Initialisation_Murs, which reads
			// pr_tab_texture_strate[8].
			pr_tab_texture_strate = pu_tab_texture_strate_bbg;
			pr_tab_texture_strate_blink = pu_tab_texture_strate_blink_bbg;
			pr_tab_texture_strate_explosion = pu_tab_texture_strate_explosion_bbg;
		}
		else
		{
			pu_tab_background[0].renderer.material.color = new Color(1,1,1);//blanc
			pu_tab_background[1].renderer.material.color = new Color(1,1,1);
			pu_tab_background[2].renderer.material.color = new Color(1,1,1);
			
			// Index 1 of pu_tab_texture_next_strate is the white variant, and index 0 is used in
			// the black branch.
			pu_masque_next_strate.renderer.material.SetTexture("_MainTex", pu_tab_texture_next_strate[1]);
			pu_tab_boutons_vitesse[0].texture = pu_texture_bouton_Off_wbg[0];
			pu_tab_boutons_vitesse[1].texture = pu_texture_bouton_Off_wbg[1];
			pu_tab_boutons_vitesse[2].texture = pu_texture_bouton_On_wbg[2];
			pu_tab_boutons_vitesse[3].texture = pu_texture_bouton_Off_wbg[3];
			pu_tab_boutons_vitesse[4].texture = pu_texture_bouton_Off_wbg[4];
			pr_tab_texture_strate = pu_tab_texture_strate_wbg;
			pr_tab_texture_strate_blink = pu_tab_texture_strate_blink_wbg;
			pr_tab_texture_strate_explosion = pu_tab_texture_strate_explosion_wbg;
		}
		
		//placement des murs
		Initialisation_Murs();
		
		//desactivation du menu pause
		Masquage_Pause();
		
		//initialisation du tutoriel
		StartCoroutine(Tutorial());
	}
	
	/// <summary>
	/// Places one wall per vertex normal of the cylinder mesh, facing the origin. Because each wall
	/// is parented to the cylinder, scaling the cylinder later in Tutorial also spreads the ring
	/// outward.
	/// </summary>
	public void Initialisation_Murs() {
		
		Mesh mesh = ((MeshFilter)pu_cylindre_murs.GetComponent(typeof(MeshFilter))).mesh;
		Vector3[] normals = mesh.normals;
		GameObject murTemp = null;
		
		for (int i=0; i<normals.Length; i++)
		{
			// A unit-length normal times 5 places the wall 5 units from the world origin in that
			// direction. Two vertices with the same normal produce two walls in the same place.
			murTemp = (GameObject)Instantiate(pu_mur, normals[i]*5, Quaternion.identity);
			murTemp.transform.LookAt(new Vector3(0,0,0));
			// After LookAt points the wall's forward axis at the origin, this extra 90 degree turn
			// about x sets the wall's final orientation.
			murTemp.transform.Rotate(90, 0, 0);
			murTemp.transform.parent = pu_cylindre_murs.transform;
		}
		
		float scale = 1.5f;
		pu_masque_strate.transform.localScale = new Vector3(scale, scale, scale);
		// The next-strata mask is 1.5 times the current mask: 1.5 * 1.5 = 2.25.
		pu_masque_next_strate.transform.localScale = new Vector3(scale*1.5f, scale*1.5f, scale*1.5f);
		pu_masque_strate.renderer.material.SetTexture("_MainTex", pr_tab_texture_strate[8]);
	}
	
	/// <summary>
	/// Shows every pause-menu texture and then waits for s_pause to clear. If s_pause is already
	/// false when this runs, Pause_ON hides the menu again within the same call, before its first
	/// yield.
	/// </summary>
	public void Affichage_Pause() {
		foreach(Transform elem in pu_gui_menu_pause.transform) {
			elem.guiTexture.enabled = true;
		}
		
		StartCoroutine(Pause_ON());
	}
	
	/// <summary>
	/// Polls s_pause once per frame. The wait ends only when some other code clears the static
	/// flag.
	/// </summary>
	public IEnumerator Pause_ON(){
		while(s_pause){
			yield return null;
		}
		
		Masquage_Pause();
	}
	
	public void Masquage_Pause() {
		foreach(Transform elem in pu_gui_menu_pause.transform) {
			elem.guiTexture.enabled = false;
		}
	}
	
	/// <summary>
	/// Starts new pulse and click loops on every call. The tutorial leaves at least a second
	/// between a Desactiver_Commande and the next Activer_Commande, so the old loops see their
	/// cleared flags and end first. If two click loops ran at once, each click would toggle
	/// polarity twice and leave it unchanged.
	/// </summary>
	public void Activer_Commande(){
		pu_avatar.active = true;
		pu_avatar_halo.active = true;
		pu_avatar_trigger.active = true;
		StartCoroutine(Gestion_Pulse());
		StartCoroutine(Gestion_Clic());
		T_Camera_RC.s_move_allowed = true;
	}
	
	/// <summary>
	/// A pulse cycle that is already running still completes, so pr_etat_pulse can stay true for up
	/// to a second after this call.
	/// </summary>
	public void Desactiver_Commande(){
		pu_avatar.active = false;
		pu_avatar_halo.active = false;
		pu_avatar_trigger.active = false;
		
		pr_is_pulse_allowed = false;
		pr_is_click_allowed = false;
		T_Camera_RC.s_move_allowed = false;
	}
	
	public IEnumerator Tutorial(){
		// The loop body runs once, because the flag is set to true at its end.
		bool v_is_tutorial_done = false;
		
		while(!v_is_tutorial_done){
			
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			//1
			pu_tab_guitext[0].text = "This is you.";
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[1].text = "You are a waves emitter.";
			
			yield return new WaitForSeconds(1.0f);
			
			// The pulse starts before any other control; Gestion_Pulse sets pr_is_pulse_allowed
			// itself.
			StartCoroutine(Gestion_Pulse());
			
			pu_tab_guitext[2].text = "Your goal is to get a highscore.";
			
			yield return new WaitForSeconds(1.0f);
			
			pu_guitext_score.guiText.enabled = true;
			pu_guitext_multiplicateur.guiText.enabled = true;
			pu_guitexture_score.guiTexture.enabled = true;
			
			yield return new WaitForSeconds(2.0f);
			
			//2
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "You can move by moving the mouse.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[1].text = "You can become attractive or\nrepulsive by clicking.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[2].text = "Move and click.";
			
			yield return new WaitForSeconds(2.0f);
			
			// Only movement and click toggling are enabled here. The avatar objects keep whatever
			// active state they already have, and the pulse is already running from the earlier
			// step.
			T_Camera_RC.s_move_allowed = true;
			StartCoroutine(Gestion_Clic());
			
			yield return new WaitForSeconds(5.0f);
			
			// Hides the avatar and clears all three control flags, which also ends the pulse loop
			// started earlier.
			Desactiver_Commande();
			
			yield return new WaitForSeconds(1.0f);
			
			//3
			Etre v_new_etre = null;
			
			// The texture index and the following integer change together throughout Tutorial:
			// texture 0 goes with 0, 7 with 1 and 14 with 2, which matches the seven-per-race
			// entity layout.
			v_new_etre = new Etre(0, pu_modele_etre, pu_tab_texture_etre[0],0,30,100,300, 5.0f, 30.0f, 0, 5, new Vector3(0.0f,0.0f,0.0f));
			
			// The update script, head detector and mouth collider are disabled so the entity's own
			// behaviour does not run. This tutorial moves and animates it instead.
			v_new_etre.Get_GO().GetComponent<Etre_MAJ>().enabled = false;
			
			v_new_etre.Get_GO_Tete().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<Etre_Detect>().enabled = false;
			
			v_new_etre.Get_GO_Bouche().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<Etre_Collision>().enabled = false;
			
			// This entity becomes pr_tab_etre[0], the index later read by Nourrir_Etre and
			// Etre_Blink.
			pr_tab_etre.Add(v_new_etre);
			
			//4
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "This is an entity.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[1].text = "You can move it through\nthe power of your waves.";

			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[2].text = "Move it.";
			
			yield return new WaitForSeconds(2.0f);
			
			// Gives the player full control for the next 5 seconds.
			Activer_Commande();
			
			yield return new WaitForSeconds(5.0f);
			
			Desactiver_Commande();
			
			yield return new WaitForSeconds(1.0f);
			
			//5
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "Entities lay eggs.";
			
			yield return new WaitForSeconds(2.0f);
			
			Oeuf v_oeuf = null;
			// The egg appears at the entity's Queue object. Its Oeuf_MAJ component is destroyed,
			// not just disabled, so only the helper coroutines animate it.
			v_oeuf = new Oeuf(0, pu_modele_oeuf, pu_tab_texture_oeuf[0],0,300,50.0f, v_new_etre.Get_GO_Queue().transform.position);
			Destroy(v_oeuf.Get_GO().GetComponent<Oeuf_MAJ>());
			pr_tab_oeuf.Add(v_oeuf);
			
			// Yielding on StartCoroutine makes Tutorial wait until the egg has grown to full size.
			yield return StartCoroutine(Apparition_Oeuf(v_oeuf));
			
			pu_tab_guitext[1].text = "When an egg is laid it hatches\nand a new entity appears.";
			
			// Doubling the time scale makes the 16 s of scaled gestation in Eclosion_Oeuf take
			// about 8 real seconds.
			Time.timeScale = 2.0f;
			yield return StartCoroutine(Eclosion_Oeuf(v_oeuf));
			Time.timeScale = 1.0f;
			
			// The position is saved before the egg is destroyed, so the new entity appears where
			// the egg hatched.
			Vector3 v_position = v_oeuf.Get_GO().transform.position;
			Destroy(v_oeuf.Get_GO());
			v_oeuf = null;
			pr_tab_oeuf.Clear();
			
			// This second entity is added as pr_tab_etre[1], next to the first one.
			v_new_etre = new Etre(1, pu_modele_etre, pu_tab_texture_etre[0],0,30,100,300, 5.0f, 30.0f, 0, 5, v_position);
			
			v_new_etre.Get_GO().GetComponent<Etre_MAJ>().enabled = false;
			
			v_new_etre.Get_GO_Tete().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<Etre_Detect>().enabled = false;
			
			v_new_etre.Get_GO_Bouche().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<Etre_Collision>().enabled = false;

			pr_tab_etre.Add(v_new_etre);
						
			pu_tab_guitext[2].text = "Hatching increment your score.";
			// The score text is set directly; no scoring is computed in this scene.
			pu_guitext_score.guiText.text = "100";
			
			yield return new WaitForSeconds(3.0f);
			
			// Both entities are destroyed by index, which relies on the list holding exactly these
			// two.
			Destroy(pr_tab_etre[0].Get_GO());
			Destroy(pr_tab_etre[1].Get_GO());
			v_new_etre = null;
			pr_tab_etre.Clear();
			
			yield return new WaitForSeconds(2.0f);
			
			//6
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "Entities may be of different species.";
			
			yield return new WaitForSeconds(2.0f);
			
			// A race 1 entity placed 2 units above the origin.
			v_new_etre = new Etre(2, pu_modele_etre, pu_tab_texture_etre[7],1,30,100,300, 5.0f, 30.0f, 0, 5, new Vector3(0.0f,2.0f,0.0f));
			
			v_new_etre.Get_GO().GetComponent<Etre_MAJ>().enabled = false;
			
			v_new_etre.Get_GO_Tete().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<Etre_Detect>().enabled = false;
			
			v_new_etre.Get_GO_Bouche().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<Etre_Collision>().enabled = false;
			
			pr_tab_etre.Add(v_new_etre);
			
			yield return new WaitForSeconds(3.0f);
			
			pu_tab_guitext[1].text = "The species of this entity\nis different from the first.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[2].text = "Entities lay eggs of \ntheir own species.";
			
			yield return new WaitForSeconds(2.0f);
			
			// Index 8 is the first growth frame of race 1, so the egg matches this entity's
			// species. The egg is kept in pr_tab_oeuf[0] for the feeding step.
			v_oeuf = new Oeuf(0, pu_modele_oeuf, pu_tab_texture_oeuf[8],1,300,50.0f, v_new_etre.Get_GO_Queue().transform.position);
			Destroy(v_oeuf.Get_GO().GetComponent<Oeuf_MAJ>());
			pr_tab_oeuf.Add(v_oeuf);
			
			yield return StartCoroutine(Apparition_Oeuf(v_oeuf));
			
			yield return new WaitForSeconds(3.0f);
			
			// Only the entity is removed here; the race 1 egg stays as the food for step 7.
			Destroy(pr_tab_etre[0].Get_GO());
			v_new_etre = null;
			pr_tab_etre.Clear();
			
			//7
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "An entity must eat to survive.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[1].text = "If you have no more egg or\nentity involved, the game is lost.";

			
			yield return new WaitForSeconds(3.0f);
			
			// A race 0 entity placed 3 units below the origin, so the player has to push it to the
			// egg.
			v_new_etre = new Etre(0, pu_modele_etre, pu_tab_texture_etre[0],0,30,100,300, 5.0f, 30.0f, 0, 5, new Vector3(0.0f,-3.0f,0.0f));
			
			v_new_etre.Get_GO().GetComponent<Etre_MAJ>().enabled = false;
			
			v_new_etre.Get_GO_Tete().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<Etre_Detect>().enabled = false;
			
			v_new_etre.Get_GO_Bouche().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<Etre_Collision>().enabled = false;
			
			pr_tab_etre.Add(v_new_etre);

			// Keeps flashing until pr_is_etre_nourri becomes true, and checks the flag every
			// quarter second.
			StartCoroutine(Etre_Blink(pr_tab_etre[0]));
			
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "The entity that flashes is starving.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[1].text = "Entities eat the eggs of other species.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[2].text = "Feed it.";
			
			yield return new WaitForSeconds(3.0f);
			
			Activer_Commande();
			// Finishes once the entity comes within 2.5 units of the egg, which sets
			// pr_is_etre_nourri. The blinking then stops.
			yield return StartCoroutine(Nourrir_Etre());
			Desactiver_Commande();
			
			// About one second passes here, so Etre_Blink has already ended before the normal
			// texture is restored below.
			yield return StartCoroutine(Oeuf_Mange());
			
			Destroy(v_oeuf.Get_GO());
			v_oeuf = null;
			pr_tab_oeuf.Clear();
			
			// Restores race 0's base texture, replacing the last blink frame.
			pr_tab_etre[0].Get_GO().renderer.material.SetTexture("_MainTex", pu_tab_texture_etre[0]);
			
			yield return new WaitForSeconds(3.0f);
			
			Destroy(pr_tab_etre[0].Get_GO());
			v_new_etre = null;
			pr_tab_etre.Clear();
			
			//8
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "Here is a timer.";
			
			yield return new WaitForSeconds(2.0f);
			
			// The timer display appears only from this step onward.
			pu_guitext_temps_restant.guiText.enabled = true;
			pu_guitexture_temps_restant.guiTexture.enabled = true;
			
			// Counts down pr_timer_partie from 300 for the rest of the scene.
			StartCoroutine(Gestion_Timer());
			
			yield return new WaitForSeconds(3.0f);
			
			pu_tab_guitext[1].text = "When it reaches zero, the game is lost.";
			
			yield return new WaitForSeconds(3.0f);
			
			//9
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "Entities and eggs live in a circular space.";
			
			yield return new WaitForSeconds(3.0f);
			
			// Shows the two strata masks that Initialisation_Murs sized and textured.
			pu_masque_strate.renderer.enabled = true;
			pu_masque_next_strate.renderer.enabled = true;

			//10
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "When the space is full, \nit explodes and a new larger space appears.";
			
			yield return new WaitForSeconds(3.0f);
			
			pu_tab_guitext[1].text = "In most modes, destroying \nthe boundaries of space increments the timer.";
			
			yield return new WaitForSeconds(3.0f);
			
			pu_tab_guitext[2].text = "Make your species proliferate \nto fill it.";
			
			yield return new WaitForSeconds(3.0f);
			
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			// Spawns ten race 0 entities at the origin, one per second, with ids 0 to 9.
			for(int v_cpt_i=0; v_cpt_i<10; v_cpt_i++)
			{
				v_new_etre = new Etre(v_cpt_i, pu_modele_etre, pu_tab_texture_etre[0],0,30,100,300, 5.0f, 30.0f, 0, 5, new Vector3(0.0f,0.0f,0.0f));
				
				v_new_etre.Get_GO().GetComponent<Etre_MAJ>().enabled = false;
				
				v_new_etre.Get_GO_Tete().GetComponent<SphereCollider>().enabled = false;
				v_new_etre.Get_GO_Tete().GetComponent<Etre_Detect>().enabled = false;
				
				v_new_etre.Get_GO_Bouche().GetComponent<SphereCollider>().enabled = false;
				v_new_etre.Get_GO_Bouche().GetComponent<Etre_Collision>().enabled = false;
				
				pr_tab_etre.Add(v_new_etre);
				yield return new WaitForSeconds(1.0f);
			}
			// The flash and explosion animation on the current mask takes about 3 s of scaled
			// time.
			yield return StartCoroutine(Animation_Transition_Strate());
			
			// The walls and both masks all grow by a factor of 1.5. For example, the mask goes
			// from 1.5 to 2.25 and the next-strata mask from 2.25 to 3.375.
			pu_cylindre_murs.transform.localScale = pu_cylindre_murs.transform.localScale*1.5f;
			pu_masque_strate.transform.localScale = pu_masque_strate.transform.localScale*1.5f;
			pu_masque_next_strate.transform.localScale = pu_masque_next_strate.transform.localScale*1.5f;
			pu_masque_strate.renderer.material.SetTexture("_MainTex", pr_tab_texture_strate[12]);
			
			// Four race 2 entities, ids 10 to 13, placed 2.5 units from the origin on each axis.
			// The list now holds fourteen entities.
			v_new_etre = new Etre(10, pu_modele_etre, pu_tab_texture_etre[14],2,30,100,300, 5.0f, 30.0f, 0, 5, new Vector3(2.5f,0.0f,0.0f));
			v_new_etre.Get_GO().GetComponent<Etre_MAJ>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<Etre_Detect>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<Etre_Collision>().enabled = false;
			pr_tab_etre.Add(v_new_etre);
			
			v_new_etre = new Etre(11, pu_modele_etre, pu_tab_texture_etre[14],2,30,100,300, 5.0f, 30.0f, 0, 5, new Vector3(-2.5f,0.0f,0.0f));
			v_new_etre.Get_GO().GetComponent<Etre_MAJ>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<Etre_Detect>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<Etre_Collision>().enabled = false;
			pr_tab_etre.Add(v_new_etre);
			
			v_new_etre = new Etre(12, pu_modele_etre, pu_tab_texture_etre[14],2,30,100,300, 5.0f, 30.0f, 0, 5, new Vector3(0.0f,2.5f,0.0f));
			v_new_etre.Get_GO().GetComponent<Etre_MAJ>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<Etre_Detect>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<Etre_Collision>().enabled = false;
			pr_tab_etre.Add(v_new_etre);

			v_new_etre = new Etre(13, pu_modele_etre, pu_tab_texture_etre[14],2,30,100,300, 5.0f, 30.0f, 0, 5, new Vector3(0.0f,-2.5f,0.0f));
			v_new_etre.Get_GO().GetComponent<Etre_MAJ>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Tete().GetComponent<Etre_Detect>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<SphereCollider>().enabled = false;
			v_new_etre.Get_GO_Bouche().GetComponent<Etre_Collision>().enabled = false;
			pr_tab_etre.Add(v_new_etre);


			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "When a space explodes, a new \nspecies is released.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[1].text = "In most modes, the more you have \nspecies, the more hatching gives you points.";

			// The multiplier text is set directly, like the score earlier.
			pu_guitext_multiplicateur.guiText.text = "X 2";
			
			yield return new WaitForSeconds(2.0f);
			
			//11
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "You can zoom in and out using \nthe mouse wheel.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[1].text = "Zoom out.";
			
			// Enables mouse-wheel zoom. The zoom stays enabled until Attente_Changement_Zoom
			// clears pr_is_zoom_allowed.
			StartCoroutine(Commande_Zoom());
			
			// Waits until the player zooms out to at least 12. Starting from 5.5, that takes 22
			// outward wheel steps of 0.3: 5.5 + 22 * 0.3 = 12.1.
			yield return StartCoroutine(Attente_Changement_Zoom());
			
			yield return new WaitForSeconds(2.0f);
			
			//12
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "You can change the game speed by\npressing the buttons at\nthe bottom right of the screen.";
			
			// Shows all five speed buttons. This class sets their textures but does not handle
			// presses on them.
			pu_tab_boutons_vitesse[0].guiTexture.enabled = true;
			pu_tab_boutons_vitesse[1].guiTexture.enabled = true;
			pu_tab_boutons_vitesse[2].guiTexture.enabled = true;
			pu_tab_boutons_vitesse[3].guiTexture.enabled = true;
			pu_tab_boutons_vitesse[4].guiTexture.enabled = true;

			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[1].text = "Changing the game speed will\nnot alter the speed of the time flow.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[2].text = "Change it.";
			
			// Continues as soon as Time.timeScale differs from 1.
			yield return StartCoroutine(Attente_Changement_Vitesse());
			
			yield return new WaitForSeconds(2.0f);
			
			// Resets the speed chosen by the player before the final captions.
			Time.timeScale = 1.0f;
			
			//13
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[0].text = "You can pause the game when \nyou want by pressing the SPACE button.";
			
			yield return new WaitForSeconds(2.0f);
			
			pu_tab_guitext[1].text = "You can also restart by pressing the \nR key and change the game speed by the arrow keys.";
			
			yield return new WaitForSeconds(3.0f);
			
			//14
			pu_tab_guitext[0].text = string.Empty;
			pu_tab_guitext[1].text = string.Empty;
			pu_tab_guitext[2].text = string.Empty;
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[0].text = "You are now ready to play Sto.";
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[1].text = "Be careful, depending on the modes, \nways to save time and to earn points\nare subject to change.";
			
			yield return new WaitForSeconds(1.0f);
			
			pu_tab_guitext[2].text = "Have a nice time!";
			
			yield return new WaitForSeconds(5.0f);
			
			// Ends the outer loop after a single pass.
			v_is_tutorial_done = true;
		}
		
		// The time scale is reset before loading scene 1, so any speed change made during the
		// tutorial does not carry over.
		Time.timeScale = 1.0f;
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Each left click flips the polarity between 1 and 2 and plays sound 1 when switching to 2 and
	/// sound 0 when switching to 1. The lookup of GO_Audio_Clic happens on every click, so that
	/// object and its Audio_Clic_Avatar component must exist.
	/// </summary>
	public IEnumerator Gestion_Clic(){
		pr_is_click_allowed = true;
		
		while(pr_is_click_allowed){
			if(Input.GetMouseButtonDown(0)){
				if(pr_etat_avatar == 1){
					pr_etat_avatar = 2;
					GameObject.Find("GO_Audio_Clic").GetComponent<Audio_Clic_Avatar>().Play_Sound(1);
				}
				else{
					pr_etat_avatar = 1;
					GameObject.Find("GO_Audio_Clic").GetComponent<Audio_Clic_Avatar>().Play_Sound(0);
				}
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Scale grows by half of Time.deltaTime per frame, which is 0.5 per second, so it reaches 0.5
	/// in about one second. The last step can overshoot, and the scale is then set to exactly 0.5
	/// before the egg's state becomes 2.
	/// </summary>
	public IEnumerator Apparition_Oeuf(Oeuf p_oeuf){
		float v_timer = 0.0f;
		
		while(v_timer <=0.5f){
			v_timer += Time.deltaTime/2;
			p_oeuf.Get_GO().transform.localScale = new Vector3(v_timer,v_timer,v_timer);
			yield return null;
		}
		
		p_oeuf.Get_GO().transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		p_oeuf.Set_Etat(2);
	}
	
	public IEnumerator Eclosion_Oeuf(Oeuf p_oeuf){
		
		bool v_eclosion_done = false;
		int v_etat_oeuf = 2;
		// Gestation lasts 16 s of scaled time, split into growth from 16 to 8, blinking from 8 to
		// 3 and hatching from 3 to 0.
		float v_timer_gestation = 8.0f + 4.0f*2.0f;
		int v_stade_anim = 0;

		// This loop and the one under v_etat_oeuf == 3 each run once. The phase changes follow
		// from the local v_etat_oeuf, not from any state stored on the egg.
		while(!v_eclosion_done){
			
			while(v_etat_oeuf==2 && v_timer_gestation>8.0f){
				v_timer_gestation-=Time.deltaTime;
	
				// One growth frame is shown each second: frame 0 once the timer drops below 15,
				// frame 1 below 14, and so on. Frame 7 is shown only if the last decrement takes
				// the timer below 8. At most one frame advances per rendered frame.
				if(v_timer_gestation < (15-v_stade_anim)){
					p_oeuf.Get_GO().renderer.material.SetTexture("_MainTex", pu_tab_texture_oeuf[v_stade_anim+p_oeuf.Get_Race()*8]);
					v_stade_anim++;
				}
				yield return null;
			}
			
			if(v_etat_oeuf==2){
				v_etat_oeuf = 3;
			}
			
			while(v_etat_oeuf==3){
				
				v_stade_anim = 10;
	
				while(v_etat_oeuf==3 && v_timer_gestation>3.0f){
					v_timer_gestation-=Time.deltaTime;
	
					// The texture alternates every 0.5 s, with thresholds 8.0, 7.5 and so on down
					// to 3.5. Even stages show blink index race*2 + 1 and odd stages show race*2.
					if(v_timer_gestation<(v_stade_anim*0.5f+3.0f)){
						if(v_stade_anim%2 == 0){
							p_oeuf.Get_GO().renderer.material.SetTexture("_MainTex", pu_tab_texture_oeuf_blink[p_oeuf.Get_Race()*2 + 1]);
						}
						else{
							p_oeuf.Get_GO().renderer.material.SetTexture("_MainTex", pu_tab_texture_oeuf_blink[p_oeuf.Get_Race()*2]);
						}
						v_stade_anim--;
					}
					yield return null;
				}
				
				v_stade_anim = 2;
				while(v_etat_oeuf==3 && v_timer_gestation>0){
					v_timer_gestation-=Time.deltaTime;
	
					// Shows hatching frame race*3 + 0 when the timer drops below 2, and + 1 below
					// 1. Frame + 2 is shown only when the last decrement takes the timer below 0.
					if(v_timer_gestation<v_stade_anim){
						p_oeuf.Get_GO().renderer.material.SetTexture("_MainTex", pu_tab_texture_oeuf_eclosion[2-v_stade_anim+p_oeuf.Get_Race()*3]);
						v_stade_anim--;
					}
	
					yield return null;
				}
				v_etat_oeuf=0;
			}
			v_eclosion_done = true;
		}
	}
	
	/// <summary>
	/// Each cycle lasts 3 s and changes the texture every 0.25 s, counting down stages 10 to 0 and
	/// finally -1. Odd stages (9, 7, 5, 3, 1, -1) show the entity texture race*7 + 6. Even stages
	/// show blink frames 1, 1, 2, 2, 3, 3 for stages 10 down to 0.
	/// </summary>
	public IEnumerator Etre_Blink(Etre p_etre) {
		
		float v_timer_blink = 3.0f;
		int v_stade_anim = 11;
		int v_id_texture_blink = 0;
		
		// Blink frame 0 is set only once, before the first cycle.
		p_etre.Get_GO().renderer.material.SetTexture("_MainTex", pu_tab_texture_etre_blink[0]);
		
		while(!pr_is_etre_nourri) {
			
			while(!pr_is_etre_nourri && v_timer_blink > 0) {
				
				// Waits until the timer reaches the current stage's threshold of stage * 0.25 s.
				// For example, stage 11 waits for 2.75 s on the timer.
				while(v_timer_blink > v_stade_anim*0.25f) {
					v_timer_blink -= Time.deltaTime;
					yield return null;
				}
	
				v_stade_anim--;
	
				if(v_stade_anim%2 != 0) {
					p_etre.Get_GO().renderer.material.SetTexture("_MainTex", pu_tab_texture_etre[p_etre.Get_Race()*7 + 6]);
				} else {
	
					if(v_stade_anim == 12) {
						v_id_texture_blink = 0;
					} else if(v_stade_anim == 10) {
						v_id_texture_blink = 1;
					} else if(v_stade_anim == 8) {
						v_id_texture_blink = 1;
					} else if(v_stade_anim == 6) {
						v_id_texture_blink = 2;
					} else if(v_stade_anim == 4) {
						v_id_texture_blink = 2;
					} else if(v_stade_anim == 2) {
						v_id_texture_blink = 3;
					} else if(v_stade_anim == 0) {
						v_id_texture_blink = 3;
					}
					
					p_etre.Get_GO().renderer.material.SetTexture("_MainTex", pu_tab_texture_etre_blink[v_id_texture_blink]);
				}
				
				yield return null;
			}
			
			// Restarts the cycle for as long as the entity has not been fed.
			v_timer_blink = 3.0f;
			v_stade_anim = 11;
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Compares the positions of pr_tab_etre[0] and pr_tab_oeuf[0] every frame, so both lists must
	/// have an entry for as long as this runs.
	/// </summary>
	public IEnumerator Nourrir_Etre() {
		
		while(!pr_is_etre_nourri) {
			
			if(Vector3.Distance(pr_tab_etre[0].Get_GO().transform.position, pr_tab_oeuf[0].Get_GO().transform.position) < 2.5f) {
				pr_is_etre_nourri = true;
			}
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Shrinks egg 0 from 0.5 by half of Time.deltaTime per frame, taking about one second. The
	/// last scale set may be slightly below zero.
	/// </summary>
	public IEnumerator Oeuf_Mange() {
		
		float v_timer = 0.5f;
		
		while(v_timer >= 0) {
			
			v_timer -= Time.deltaTime/2;
			
			pr_tab_oeuf[0].Get_GO().transform.localScale = new Vector3(v_timer, v_timer, v_timer);
			
			yield return null;
		}
	}
	
	public IEnumerator Gestion_Timer(){
		while (pr_game_is_running) {
			
			// timer partie
			pr_timer_partie -= Time.deltaTime;
			
			// The display updates only while the clock is zero or above, so after it runs out the
			// last text stays on screen.
			if(pr_timer_partie >= 0.0f) {
				
				// Truncates to whole seconds and splits them into minutes and zero-padded seconds.
				// For example, 65.7 gives 65, displayed as "1 : 05".
				int v_chrono = (int)pr_timer_partie;
				
				string v_minute = string.Empty + v_chrono/60;
				string v_seconde;
				if((v_chrono%60) < 10) {
					v_seconde = "0" + v_chrono%60;
				} else {
					v_seconde = string.Empty + v_chrono%60;
				}
				
				pu_guitext_temps_restant.text = string.Empty + v_minute + " : " + v_seconde;
			}
				
			yield return null;
		}
	}
	
	/// <summary>
	/// In the first 2 s the mask alternates between blink textures 5 and 4 at thresholds 2, 1.67,
	/// 1.34, 1.01, 0.68, 0.35 and 0.02, starting with 5. In the next 1 s it shows explosion
	/// textures 6, 7 and 8 at thresholds 1, 0.67 and 0.34. The outer loop runs once.
	/// </summary>
	public IEnumerator Animation_Transition_Strate() {
		
		bool v_is_anim_en_cours = true;
		float v_timer_anim;
		int v_stade_anim;
		
		
		while(v_is_anim_en_cours){
			
			v_timer_anim = 2.0f;
			v_stade_anim = 0;
			
			while (v_timer_anim > 0){
				v_timer_anim -= Time.deltaTime;
				if(v_timer_anim < (2.0f - v_stade_anim*0.33f)) {
					if(v_stade_anim%2 == 0) {
						pu_masque_strate.renderer.material.SetTexture("_MainTex", pr_tab_texture_strate_blink[4 + 1]);
					} else {
						pu_masque_strate.renderer.material.SetTexture("_MainTex", pr_tab_texture_strate_blink[4 + 0]);
					}
					
					v_stade_anim++;
				}
				yield return null;
			}
			
			
			v_timer_anim = 1.0f;
			v_stade_anim = 0;
			
			while(v_timer_anim > 0){
				v_timer_anim -= Time.deltaTime;
				// The stage < 3 check limits the explosion textures to indexes 6 to 8.
				if(v_timer_anim < (1.0f - v_stade_anim*0.33f) && v_stade_anim < 3) {
					pu_masque_strate.renderer.material.SetTexture("_MainTex", pr_tab_texture_strate_explosion[6 + v_stade_anim]);
					v_stade_anim++;
				}
				
				yield return null;
			}
			v_is_anim_en_cours = false;
		}
	}
	
	public IEnumerator Attente_Changement_Vitesse() {
		
		while(Time.timeScale == 1.0f) {
			yield return null;
		}
		
	}
	
	/// <summary>
	/// Scrolling forward zooms in and scrolling back zooms out. Each wheel frame changes the
	/// orthographic size by 0.3 and the avatar scale by 0.02, so the avatar's apparent size follows
	/// the zoom.
	/// </summary>
	public IEnumerator Commande_Zoom(){
		
		pr_is_zoom_allowed = true;
		
		while(pr_is_zoom_allowed){
			if(Input.GetAxis ("Mouse ScrollWheel") > 0 && Camera.main.orthographicSize > 5.500f) {
				Camera.main.orthographicSize = Camera.main.orthographicSize - 0.3f;
				pu_avatar.transform.localScale = (pu_avatar.transform.localScale - new Vector3(0.02f,0.02f,0.02f));
			}
				
			if(Input.GetAxis("Mouse ScrollWheel") < 0 && Camera.main.orthographicSize < 12.375f) {
				Camera.main.orthographicSize = Camera.main.orthographicSize + 0.3f;
				pu_avatar.transform.localScale = (pu_avatar.transform.localScale + new Vector3(0.02f,0.02f,0.02f));
			}
			
			// The orthographic size is clamped to [5.5, 12.375]. For example, 12.1 + 0.3 = 12.4 is
			// pulled back to 12.375.
			if(Camera.main.orthographicSize <= 5.500f) {
				Camera.main.orthographicSize = 5.500f;
			}
			
			if(Camera.main.orthographicSize >= 12.375f) {
				Camera.main.orthographicSize = 12.375f;
			}
	
			yield return null;
		}
	
	}
	
	/// <summary>
	/// Ends the zoom loop once the view reaches 12, leaving the camera at whatever size it had
	/// then.
	/// </summary>
	public IEnumerator Attente_Changement_Zoom() {
		
		while(Camera.main.orthographicSize < 12.0f) {
			yield return null;
		}
		
		pr_is_zoom_allowed = false;
	}
	
	/// <summary>
	/// These accessors return the pulse and polarity state that Lancement_Pulse and Gestion_Clic
	/// maintain.
	/// </summary>
	public bool Get_Etat_Pulse(){
		return this.pr_etat_pulse;
	}
	
	public float Get_Timer_Pulse(){
		return this.pr_timer_pulse;
	}
	
	public bool Get_Relance_Pulse(){
		return this.pr_relance_pulse;
	}
	
	public float Get_Duree_Pulse_Total(){
		return this.pr_duree_pulse_total;
	}
	
	public float Get_Duree_Pulse_Light(){
		return this.pr_duree_pulse_light;
	}
	
	public int Get_Etat_Avatar(){
		return this.pr_etat_avatar;
	}
	
	public Texture[] Get_Tab_Texture_Halo_Avatar() {
		return pu_tab_texture_halo_avatar;
	}
	
	/// <summary>
	/// Checks the relaunch flag every frame. Lancement_Pulse clears the flag before its first
	/// yield, so only one cycle is started at a time.
	/// </summary>
	public IEnumerator Gestion_Pulse(){
		pr_is_pulse_allowed = true;
		
		while(pr_is_pulse_allowed){
			if(Get_Relance_Pulse()){
				StartCoroutine(Lancement_Pulse());
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// For the first 0.1 s the pulse is off. pr_etat_pulse is then true for the remaining 1.0 s,
	/// and the relaunch flag is set again at the end so Gestion_Pulse can start the next cycle.
	/// </summary>
	public IEnumerator Lancement_Pulse(){
		pr_relance_pulse = false;
		pr_timer_pulse = pr_duree_pulse_total;
		
		while(pr_timer_pulse > pr_duree_pulse_light){
			pr_timer_pulse -= Time.deltaTime;
			yield return null;
		}
		
		pr_etat_pulse = true;
		
		while(pr_timer_pulse > 0){
			pr_timer_pulse -= Time.deltaTime;
			yield return null;
		}
		
		pr_etat_pulse = false;
		pr_relance_pulse = true;
	}
	
	/// <summary>
	/// Does nothing unless a pulse is live. p_oeuf_cible must be a valid index into pr_tab_oeuf.
	/// </summary>
	public void Calcul_Influence_Oeuf(int p_oeuf_cible){
		
		float v_norme_distance;
		Vector3 v_rapport;
		
		if(pr_etat_pulse){
			
			GameObject v_oeuf = pr_tab_oeuf[p_oeuf_cible].Get_GO();
			// The curve value is scaled by 5/10, so a curve value of 1 adds 0.5 to the velocity
			// per call. The distance to the avatar does not reduce this amount.
			float v_amplitude_pulse = pu_pulse_curve.Evaluate(1-pr_timer_pulse)/10*5;
			
			v_rapport.x = v_oeuf.transform.position.x - pu_avatar.transform.position.x;
			v_rapport.y = v_oeuf.transform.position.y - pu_avatar.transform.position.y;
			v_rapport.z = v_oeuf.transform.position.z - pu_avatar.transform.position.z;
			
			v_norme_distance = Mathf.Sqrt(((pu_avatar.transform.position.x - v_oeuf.transform.position.x)*(pu_avatar.transform.position.x - v_oeuf.transform.position.x)) + ((pu_avatar.transform.position.y - v_oeuf.transform.position.y)*(pu_avatar.transform.position.y - v_oeuf.transform.position.y)) + ((pu_avatar.transform.position.z - v_oeuf.transform.position.z)*(pu_avatar.transform.position.z - v_oeuf.transform.position.z)));
			
			// An egg exactly on the avatar gets a zero direction, which avoids dividing by zero.
			if(v_norme_distance == 0){
				v_rapport.x = 0;
				v_rapport.y = 0;
				v_rapport.z = 0;
			}
			else{
				v_rapport.x = v_rapport.x/v_norme_distance;
				v_rapport.y = v_rapport.y/v_norme_distance;
				v_rapport.z = v_rapport.z/v_norme_distance;
			}
			
			// Example: avatar at (0,0,0), egg at (3,4,0), amplitude 0.5 gives unit direction
			// (0.6,0.8,0). Polarity 1 adds (0.3,0.4,0), pushing the egg away, and polarity 2
			// subtracts it, pulling the egg toward the avatar.
			Vector3 v_vitesse = v_oeuf.rigidbody.velocity;
			
			if(pr_etat_avatar == 1){
				v_vitesse.x = v_vitesse.x + v_rapport.x*v_amplitude_pulse;
				v_vitesse.y = v_vitesse.y + v_rapport.y*v_amplitude_pulse;
				v_vitesse.z = v_vitesse.z + v_rapport.z*v_amplitude_pulse;
				v_oeuf.rigidbody.velocity = v_vitesse;
			}
			else if(pr_etat_avatar == 2){
				v_vitesse.x = v_vitesse.x - v_rapport.x*v_amplitude_pulse;
				v_vitesse.y = v_vitesse.y - v_rapport.y*v_amplitude_pulse;
				v_vitesse.z = v_vitesse.z - v_rapport.z*v_amplitude_pulse;
				v_oeuf.rigidbody.velocity = v_vitesse;
			}
		}
	}
	
	/// <summary>
	/// Applies the same pulse push or pull to entity p_etre_cible in pr_tab_etre, with the same
	/// amplitude, zero-distance rule and polarity signs as the egg version.
	/// </summary>
	public void Calcul_Influence_Etre(int p_etre_cible){

		float v_norme_distance;
		Vector3 v_rapport;
		
		if(pr_etat_pulse){
		
			GameObject v_etre = pr_tab_etre[p_etre_cible].Get_GO();
			float v_amplitude_pulse = pu_pulse_curve.Evaluate(1-pr_timer_pulse)/10*5;
			
			v_rapport.x = (v_etre.transform.position.x - pu_avatar.transform.position.x);
			v_rapport.y = (v_etre.transform.position.y - pu_avatar.transform.position.y);
			v_rapport.z = (v_etre.transform.position.z - pu_avatar.transform.position.z);
			
			v_norme_distance = Mathf.Sqrt(((pu_avatar.transform.position.x - v_etre.transform.position.x)*(pu_avatar.transform.position.x - v_etre.transform.position.x)) + ((pu_avatar.transform.position.y - v_etre.transform.position.y)*(pu_avatar.transform.position.y - v_etre.transform.position.y)) + ((pu_avatar.transform.position.z - v_etre.transform.position.z)*(pu_avatar.transform.position.z - v_etre.transform.position.z)));
		
			if(v_norme_distance == 0){
				v_rapport.x = 0;
				v_rapport.y = 0;
				v_rapport.z = 0;
			}
			else{
				v_rapport.x = v_rapport.x/v_norme_distance;
				v_rapport.y = v_rapport.y/v_norme_distance;
				v_rapport.z = v_rapport.z/v_norme_distance;
			}
			
			Vector3 v_vitesse = v_etre.rigidbody.velocity;
			
			if(pr_etat_avatar == 1){
				v_vitesse.x = v_vitesse.x + v_rapport.x*v_amplitude_pulse;
				v_vitesse.y = v_vitesse.y + v_rapport.y*v_amplitude_pulse;
				v_vitesse.z = v_vitesse.z + v_rapport.z*v_amplitude_pulse;
				v_etre.rigidbody.velocity = v_vitesse;
			}
			else if(pr_etat_avatar == 2){
				v_vitesse.x = v_vitesse.x - v_rapport.x*v_amplitude_pulse;
				v_vitesse.y = v_vitesse.y - v_rapport.y*v_amplitude_pulse;
				v_vitesse.z = v_vitesse.z - v_rapport.z*v_amplitude_pulse;
				v_etre.rigidbody.velocity = v_vitesse;
			}
		}
	}
	
	public void Main() {
		
	}
	
}
