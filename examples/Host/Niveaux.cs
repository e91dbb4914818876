// The host's part (what the Unity editor and player hold): the objects of each level, with the values the
// editor would hold, and blank placeholder textures and sounds named after their use.
using System.Linq;
using UnityEngine;

public static class Niveaux
{
	/// <summary>
	/// Maps the level numbers given to PlayerLoop.Load to their builders: 0 intro, 1 menu, 2
	/// tutorial, 3 game. Hote.Demarrer calls it again after each Reset, so that Reset does not
	/// leave Load with nothing to build.
	/// </summary>
	public static void Enregistrer()
	{
		PlayerLoop.Register(0, Niveau_Intro);
		PlayerLoop.Register(1, Niveau_Menu);
		PlayerLoop.Register(2, Niveau_Tutorial);
		PlayerLoop.Register(3, Niveau_Jeu);
	}

	/// <summary>
	/// A blank asset that holds only its name, so the console shows which one a script chose, as in
	/// "texture Button_Play_on_bbg".
	/// </summary>
	static T Vide<T>(string p_nom) where T : Object, new()
	{
		return new T { name = p_nom };
	}

	static Texture[] Textures(string p_nom, int p_nombre)
	{
		// p_nombre blank textures named after their index from 0: Textures("halo", 2) gives halo_0
		// and halo_1.
		return Enumerable.Range(0, p_nombre).Select(i => Vide<Texture>(p_nom + "_" + i)).ToArray();
	}

	// An object holding a component of type T, under a parent if one is given.
	static T Objet<T>(string p_nom, GameObject p_parent = null) where T : Component, new()
	{
		GameObject v_go = new GameObject(p_nom);
		// Parenting keeps the world position, so the new object stays at the world origin whatever
		// its parent; the builders place children after this call.
		v_go.transform.parent = p_parent == null ? null : p_parent.transform;
		// Each GameObject already owns a Transform from its constructor, so that one is returned
		// rather than a second one added; every other type, MonoBehaviours included, goes through
		// AddComponent.
		return typeof(T) == typeof(Transform) ? (T)(Component)v_go.transform : v_go.AddComponent<T>();
	}

	public static void Niveau_Intro()
	{
		// Builders run inside PlayerLoop.Load, which holds back Awake until the builder returns,
		// so the fields set after AddComponent here are already in place when the scripts' Awake
		// reads them.
		Main_Manager v_manager = Objet<Main_Manager>("Main_Manager");
		v_manager.pu_guitexture_intro_anim = Objet<GUITexture>("GUITexture_Intro");
		// 51 blank textures, intro_0 to intro_50.
		v_manager.pu_tab_texture_anim = Textures("intro", 51);
	}

	public static void Niveau_Menu()
	{
		// Five menu roots. Each widget below hangs under one of them, so its active state follows
		// its root's, since GameObject.active climbs the parents.
		GameObject v_principal = new GameObject("Menu_Principal"), v_play = new GameObject("Menu_Play");
		GameObject v_leaderboard = new GameObject("Menu_Leaderboard"), v_options = new GameObject("Menu_Options");
		GameObject v_credits = new GameObject("Menu_Credits");
		GUIText v_hint = Objet<GUIText>("GUIText_Hint", v_play);

		// A menu button: a GUITexture with GUI_Boutons, blank on and off textures for both the bbg
		// and the wbg variant, and all five menus, whichever menu the button sits in.
		void Bouton(string p_nom, GameObject p_menu)
		{
			GUI_Boutons v_bouton = Objet<GUITexture>(p_nom, p_menu).gameObject.AddComponent<GUI_Boutons>();
			v_bouton.g_texture_bouton_On_bbg = Vide<Texture>(p_nom + "_on_bbg");
			v_bouton.g_texture_bouton_Off_bbg = Vide<Texture>(p_nom + "_off_bbg");
			v_bouton.g_texture_bouton_On_wbg = Vide<Texture>(p_nom + "_on_wbg");
			v_bouton.g_texture_bouton_Off_wbg = Vide<Texture>(p_nom + "_off_wbg");
			v_bouton.g_gui_main_menu = v_principal;
			v_bouton.g_gui_sous_menu_play = v_play;
			v_bouton.g_gui_sous_menu_leaderboard = v_leaderboard;
			v_bouton.g_gui_sous_menu_options = v_options;
			v_bouton.g_gui_sous_menu_credits = v_credits;
		}

		// Seven main-menu buttons, Button_Play to Button_Quit_Game.
		foreach (string v_nom in new[] { "Play", "Tutorial", "Achievements", "Leaderboard", "Options", "Credits", "Quit_Game" })
			Bouton("Button_" + v_nom, v_principal);
		// Button_Mode_1 to Button_Mode_8 under Menu_Play all share the one hint text and get no
		// textures of their own.
		for (int i = 1; i <= 8; i++)
			Objet<GUITexture>("Button_Mode_" + i, v_play).gameObject.AddComponent<GUI_Boutons_Mode>().pu_guitext_hint = v_hint;
		// A bare GUITexture with no script.
		Objet<GUITexture>("Menu_Leaderboard_Mode", v_leaderboard);
		Bouton("Button_Arrow_Left", v_leaderboard);
		Bouton("Button_Arrow_Right", v_leaderboard);
		// Five rank texts and five score texts, numbered 1 to 5, which go to Gestion_Main_Menu
		// below in that order.
		GUIText[] v_rangs = Enumerable.Range(1, 5).Select(i => Objet<GUIText>("GUIText_Rang_" + i, v_leaderboard)).ToArray();
		GUIText[] v_scores = Enumerable.Range(1, 5).Select(i => Objet<GUIText>("GUIText_Score_" + i, v_leaderboard)).ToArray();
		Objet<GUIText>("Menu_Options_GUIText_Couleur", v_options);
		Bouton("Button_Arrow_Left_Option", v_options);
		Bouton("Button_Arrow_Right_Option", v_options);
		Bouton("Button_Valid_Option", v_options);
		Objet<GUITexture>("Menu_Credits_Image", v_credits);
		Bouton("Button_Arrow_Left_Credits", v_credits);
		Bouton("Button_Arrow_Right_Credits", v_credits);
		// Each sub-menu gets its own Button_Back, so four objects share that name; Hote's "over
		// Button_Back" picks the one that is shown.
		foreach (GameObject v_menu in new[] { v_play, v_leaderboard, v_options, v_credits })
			Bouton("Button_Back", v_menu);

		// One material pair, shared by Initialisation and GUIText_Initialisation.
		Material v_texte_bbg = Vide<Material>("texte_bbg"), v_texte_wbg = Vide<Material>("texte_wbg");
		// Set while the level is being built, so PlayerLoop.Afficher prints nothing for this text.
		Objet<GUIText>("GUIText_Version").text = "Version 1.0";
		// Initialisation, an AudioSource and Gestion_Main_Menu share one object, so each can reach
		// the others through GetComponent or audio.
		Initialisation v_init = Objet<Initialisation>("Initialisation");
		v_init.g_gui_main_menu = v_principal;
		v_init.g_gui_sous_menu_play = v_play;
		v_init.g_gui_sous_menu_leaderboard = v_leaderboard;
		v_init.g_gui_sous_menu_options = v_options;
		v_init.g_gui_sous_menu_credits = v_credits;
		v_init.pu_audio_intro = Vide<AudioClip>("musique_intro");
		v_init.pu_audio_menu_loop = Vide<AudioClip>("musique_menu");
		v_init.g_text_bbg = v_texte_bbg;
		v_init.g_text_wbg = v_texte_wbg;
		v_init.gameObject.AddComponent<AudioSource>();
		Gestion_Main_Menu v_gestion = v_init.gameObject.AddComponent<Gestion_Main_Menu>();
		v_gestion.pu_tab_guitext_leaderboard_rang = v_rangs;
		v_gestion.pu_tab_guitext_leaderboard_score = v_scores;
		v_gestion.pu_tab_texture_mode_bbg = Textures("mode_bbg", 8);
		v_gestion.pu_tab_texture_mode_wbg = Textures("mode_wbg", 8);
		v_gestion.pu_tab_texture_credits_image = Textures("credits", 4);

		// The button click sounds sit on an object of their own, one that has an AudioSource.
		Audio_Clic_Boutons v_clic = Objet<AudioSource>("GO_Audio_Clic").gameObject.AddComponent<Audio_Clic_Boutons>();
		v_clic.pu_fx_back = Vide<AudioClip>("fx_back");
		v_clic.pu_fx_valid = Vide<AudioClip>("fx_valid");

		GUIText v_cellules = Objet<GUIText>("GUIText_Nbr_Cellules");
		// Script_Menu is pointed at the GUIText on its own object; Save_Data shares that object.
		v_cellules.gameObject.AddComponent<Script_Menu>().pu_guitext_nbr_cellules = v_cellules;
		v_cellules.gameObject.AddComponent<Save_Data>();

		// The title and the background each hold both the bbg and the wbg variant of their look.
		GUIText_Initialisation v_titre = Objet<GUIText>("GUIText_Titre").gameObject.AddComponent<GUIText_Initialisation>();
		v_titre.g_text_bbg = v_texte_bbg;
		v_titre.g_text_wbg = v_texte_wbg;
		GUITexture_Initialisation v_fond = Objet<GUITexture>("GUITexture_Fond").gameObject.AddComponent<GUITexture_Initialisation>();
		v_fond.g_texture_bbg = Vide<Texture>("fond_menu_bbg");
		v_fond.g_texture_wbg = Vide<Texture>("fond_menu_wbg");
	}

	// What the tutorial and the game share: the field, the avatar, the models and the GUI around them.
	class Decor
	{
		/// <summary>
		/// The models and widgets made by Construire_Decor. Each level build makes a new Decor, and
		/// with it fresh blank textures from the initializers below.
		/// </summary>
		public GameObject avatar, halo, trigger, oeuf, etre, cylindre, mur, masque, masque_next, menu_pause, audio_clic;
		public Camera camera;
		public GameObject[] fonds;
		public GUITexture[] boutons_vitesse;
		/// <summary>
		/// Five on and five off textures for each background variant, one for each of the five
		/// speed buttons.
		/// </summary>
		public Texture[] on_bbg = Textures("vitesse_on_bbg", 5), off_bbg = Textures("vitesse_off_bbg", 5);
		public Texture[] on_wbg = Textures("vitesse_on_wbg", 5), off_wbg = Textures("vitesse_off_wbg", 5);
		public Texture[] oeufs = Textures("oeuf", 64), oeuf_blink = Textures("oeuf_blink", 16), eclosion = Textures("eclosion", 24);
		public Texture[] etres = Textures("etre", 56), etre_blink = Textures("etre_blink", 4), halos = Textures("halo", 2);
		public Texture[] strate_bbg = Textures("strate_bbg", 32), strate_blink_bbg = Textures("strate_blink_bbg", 16);
		public Texture[] strate_explosion_bbg = Textures("strate_explosion_bbg", 24), strate_wbg = Textures("strate_wbg", 32);
		public Texture[] strate_blink_wbg = Textures("strate_blink_wbg", 16), strate_explosion_wbg = Textures("strate_explosion_wbg", 24);
		public Texture[] next_strate = Textures("next_strate", 2);
		/// <summary>
		/// Rises from 0 to 0.2 at time 0.5 and falls back to 0 at time 1; with the stub's
		/// straight-line Evaluate, time 0.25 gives 0.1.
		/// </summary>
		public AnimationCurve courbe = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 0.2f), new Keyframe(1, 0));
	}

	static Decor Construire_Decor()
	{
		Decor d = new Decor();
		d.camera = Objet<Camera>("Main_Camera");
		// Tagged so that Camera.main finds it; at z = -10 its rays run along +z through the scene
		// at z = 0.
		d.camera.tag = "MainCamera";
		d.camera.transform.position = new Vector3(0, 0, -10);
		// A box on layer 8, 200 by 200 and flat in z, with no script.
		BoxCollider v_terrain = Objet<BoxCollider>("Terrain");
		v_terrain.gameObject.layer = 8;
		v_terrain.size = new Vector3(200, 200, 0);

		d.avatar = Objet<Renderer>("Avatar").gameObject;
		d.halo = Objet<Renderer>("Halo", d.avatar).gameObject;
		// The avatar's trigger sphere. Because it is a trigger, Pas_Physique reports its overlaps
		// with every other sphere, solid ones included.
		SphereCollider v_trigger = Objet<SphereCollider>("Trigger", d.avatar);
		v_trigger.isTrigger = true;
		d.trigger = v_trigger.gameObject;

		// The egg model gets a tag, a rigidbody with drag 1, a solid sphere and Oeuf_MAJ, all
		// added before Prefab, so the copies made by Instantiate carry them.
		d.oeuf = Objet<Renderer>("Oeuf").gameObject;
		d.oeuf.tag = "Oeuf";
		d.oeuf.AddComponent<Rigidbody>().drag = 1;
		d.oeuf.AddComponent<SphereCollider>();
		d.oeuf.AddComponent<Oeuf_MAJ>();
		// Prefab takes the model out of the scene before Load wakes anything, so the model's own
		// scripts never get Awake, Start or updates; only copies made by Instantiate run.
		PlayerLoop.Prefab(d.oeuf);

		d.etre = Objet<Renderer>("Etre").gameObject;
		d.etre.tag = "Etre";
		// Half scale, which also halves the world size of its children: Tete's default radius of
		// 0.5 becomes 0.25 in the world.
		d.etre.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		d.etre.AddComponent<Rigidbody>().drag = 0.5f;
		d.etre.AddComponent<SphereCollider>();
		d.etre.AddComponent<Etre_MAJ>();
		SphereCollider v_tete = Objet<SphereCollider>("Tete", d.etre);
		v_tete.tag = "Etre_Tete";
		v_tete.isTrigger = true;
		v_tete.gameObject.AddComponent<Etre_Detect>();
		SphereCollider v_bouche = Objet<SphereCollider>("Bouche", d.etre);
		v_bouche.tag = "Etre_Bouche";
		v_bouche.isTrigger = true;
		// Set after parenting, so the position is stored relative to the half-scale parent: world
		// y 0.25 becomes local 0.5, and in every copy the mouth stays 0.25 above the being's
		// position.
		v_bouche.transform.position = new Vector3(0, 0.25f, 0);
		v_bouche.gameObject.AddComponent<Etre_Collision>();
		// A bare Transform child; Objet hands back the Transform the new object already has.
		Transform v_queue = Objet<Transform>("Queue", d.etre);
		v_queue.tag = "Etre_Queue";
		// Stored as local -1, which puts it 0.5 below the being in the world.
		v_queue.position = new Vector3(0, -0.5f, 0);
		// Prefab also takes Tete, Bouche and Queue out of the scene as it walks the children.
		PlayerLoop.Prefab(d.etre);

		d.cylindre = new GameObject("Cylindre_Murs");
		// A mesh that holds only 24 unit normals, one every 15 degrees around z: i = 0 gives (1,
		// 0, 0) and i = 6 gives about (0, 1, 0).
		d.cylindre.AddComponent<MeshFilter>().mesh = new Mesh { normals = Enumerable.Range(0, 24).Select(i => new Vector3((float)System.Math.Cos(i * System.Math.PI / 12), (float)System.Math.Sin(i * System.Math.PI / 12), 0)).ToArray() };
		d.mur = Objet<Renderer>("Mur").gameObject;
		PlayerLoop.Prefab(d.mur);
		d.masque = Objet<Renderer>("Masque_Strate").gameObject;
		d.masque_next = Objet<Renderer>("Masque_Next_Strate").gameObject;
		// Three backgrounds, Fond_1 to Fond_3.
		d.fonds = Enumerable.Range(1, 3).Select(i => Objet<Renderer>("Fond_" + i).gameObject).ToArray();

		d.boutons_vitesse = Enumerable.Range(1, 5).Select(i => Objet<GUITexture>("GUITexture_Barre_Vitesse_" + i)).ToArray();
		// An empty root; each level hangs its pause buttons under it.
		d.menu_pause = new GameObject("Menu_Pause");
		// A different GO_Audio_Clic from the menu's, since Load destroys the previous level's
		// objects unless DontDestroyOnLoad kept their root.
		d.audio_clic = Objet<AudioSource>("GO_Audio_Clic").gameObject;
		Audio_Clic_Avatar v_clic = d.audio_clic.AddComponent<Audio_Clic_Avatar>();
		v_clic.pu_fx_repulse = Vide<AudioClip>("fx_repulse");
		v_clic.pu_fx_attract = Vide<AudioClip>("fx_attract");
		return d;
	}

	public static void Niveau_Tutorial()
	{
		Decor d = Construire_Decor();
		T_Main_Script m = Objet<T_Main_Script>("T_Main_Script");
		// Here the avatar script and its trigger also get the manager object, which Niveau_Jeu
		// does not give to Avatar_MAJ or Avatar_Trigger.
		T_Avatar_MAJ v_avatar = d.avatar.AddComponent<T_Avatar_MAJ>();
		v_avatar.pu_halo = d.halo;
		v_avatar.pu_trigger = d.trigger;
		v_avatar.pu_manager = m.gameObject;
		d.trigger.AddComponent<T_Avatar_Trigger>().pu_manager = m.gameObject;
		d.camera.gameObject.AddComponent<T_Camera_RC>().pu_cursor = d.avatar;
		// Both masks start hidden in the tutorial; in Niveau_Jeu the first mask gets
		// Transition_Masque and both stay shown.
		d.masque.renderer.enabled = false;
		d.masque_next.renderer.enabled = false;
		foreach (GUITexture v_bouton in d.boutons_vitesse)
		{
			T_GUI_Barre_Vitesse v_barre = v_bouton.gameObject.AddComponent<T_GUI_Barre_Vitesse>();
			v_barre.pu_texture_bouton_On_bbg = d.on_bbg;
			v_barre.pu_texture_bouton_Off_bbg = d.off_bbg;
			v_barre.pu_texture_bouton_On_wbg = d.on_wbg;
			v_barre.pu_texture_bouton_Off_wbg = d.off_wbg;
			v_barre.pu_tab_boutons_vitesse = d.boutons_vitesse;
			// The speed buttons start hidden in the tutorial.
			v_bouton.enabled = false;
		}
		foreach (string v_nom in new[] { "Button_Resume", "Button_Restart", "Button_Main_Menu" })
			Objet<GUITexture>(v_nom, d.menu_pause);

		m.pu_avatar = d.avatar;
		m.pu_avatar_halo = d.halo;
		m.pu_avatar_trigger = d.trigger;
		// Three tutorial texts, GUIText_Tutorial_1 to GUIText_Tutorial_3.
		m.pu_tab_guitext = Enumerable.Range(1, 3).Select(i => Objet<GUIText>("GUIText_Tutorial_" + i)).ToArray();
		m.pu_guitext_score = Objet<GUIText>("GUIText_Score");
		m.pu_guitext_multiplicateur = Objet<GUIText>("GUIText_Multiplicateur");
		m.pu_guitexture_score = Objet<GUITexture>("GUITexture_Score");
		m.pu_guitext_temps_restant = Objet<GUIText>("GUIText_Temps_Restant");
		m.pu_guitexture_temps_restant = Objet<GUITexture>("GUITexture_Temps_Restant");
		// The score, multiplier and timer widgets all start hidden.
		foreach (GUIElement v_element in new GUIElement[] { m.pu_guitext_score, m.pu_guitext_multiplicateur, m.pu_guitexture_score, m.pu_guitext_temps_restant, m.pu_guitexture_temps_restant })
			v_element.enabled = false;
		m.pu_tab_boutons_vitesse = d.boutons_vitesse;
		m.pu_modele_oeuf = d.oeuf;
		m.pu_modele_etre = d.etre;
		m.pu_cylindre_murs = d.cylindre;
		m.pu_mur = d.mur;
		m.pu_masque_strate = d.masque;
		m.pu_masque_next_strate = d.masque_next;
		m.pu_tab_background = d.fonds;
		m.pu_tab_texture_oeuf = d.oeufs;
		m.pu_tab_texture_oeuf_blink = d.oeuf_blink;
		m.pu_tab_texture_oeuf_eclosion = d.eclosion;
		m.pu_tab_texture_etre = d.etres;
		m.pu_tab_texture_etre_blink = d.etre_blink;
		m.pu_tab_texture_strate_bbg = d.strate_bbg;
		m.pu_tab_texture_strate_blink_bbg = d.strate_blink_bbg;
		m.pu_tab_texture_strate_explosion_bbg = d.strate_explosion_bbg;
		m.pu_tab_texture_strate_wbg = d.strate_wbg;
		m.pu_tab_texture_strate_blink_wbg = d.strate_blink_wbg;
		m.pu_tab_texture_strate_explosion_wbg = d.strate_explosion_wbg;
		m.pu_tab_texture_halo_avatar = d.halos;
		m.pu_texture_bouton_On_bbg = d.on_bbg;
		m.pu_texture_bouton_Off_bbg = d.off_bbg;
		m.pu_texture_bouton_On_wbg = d.on_wbg;
		m.pu_texture_bouton_Off_wbg = d.off_wbg;
		m.pu_tab_texture_next_strate = d.next_strate;
		m.pu_gui_menu_pause = d.menu_pause;
		m.pu_pulse_curve = d.courbe;
	}

	public static void Niveau_Jeu()
	{
		Decor d = Construire_Decor();
		Main_Script m = Objet<Main_Script>("Main_Script");
		Avatar_MAJ v_avatar = d.avatar.AddComponent<Avatar_MAJ>();
		v_avatar.pu_halo = d.halo;
		v_avatar.pu_trigger = d.trigger;
		d.trigger.AddComponent<Avatar_Trigger>();
		d.camera.gameObject.AddComponent<Camera_RC>().pu_cursor = d.avatar;
		d.masque.AddComponent<Transition_Masque>();
		foreach (GameObject v_fond in d.fonds)
			v_fond.AddComponent<Anim_Fond>().pr_vitesse_x = 0.001f;
		foreach (GUITexture v_bouton in d.boutons_vitesse)
		{
			// The same five speed buttons as in the tutorial, here with GUI_Barre_Vitesse, and
			// left shown.
			GUI_Barre_Vitesse v_barre = v_bouton.gameObject.AddComponent<GUI_Barre_Vitesse>();
			v_barre.pu_texture_bouton_On_bbg = d.on_bbg;
			v_barre.pu_texture_bouton_Off_bbg = d.off_bbg;
			v_barre.pu_texture_bouton_On_wbg = d.on_wbg;
			v_barre.pu_texture_bouton_Off_wbg = d.off_wbg;
			v_barre.pu_tab_boutons_vitesse = d.boutons_vitesse;
		}
		foreach (string v_nom in new[] { "Button_Resume", "Button_Restart", "Button_Main_Menu" })
		{
			// Pause buttons with GUI_Menu_Pause and four blank textures named after the button.
			GUI_Menu_Pause v_bouton = Objet<GUITexture>(v_nom, d.menu_pause).gameObject.AddComponent<GUI_Menu_Pause>();
			v_bouton.g_texture_bouton_On_bbg = Vide<Texture>(v_nom + "_on_bbg");
			v_bouton.g_texture_bouton_Off_bbg = Vide<Texture>(v_nom + "_off_bbg");
			v_bouton.g_texture_bouton_On_wbg = Vide<Texture>(v_nom + "_on_wbg");
			v_bouton.g_texture_bouton_Off_wbg = Vide<Texture>(v_nom + "_off_wbg");
		}

		// An object with an AudioSource and a blank clip named p_clip; a null p_clip leaves the
		// source empty, so its Play prints "plays nothing".
		GameObject Source(string p_nom, string p_clip)
		{
			AudioSource v_source = Objet<AudioSource>(p_nom);
			v_source.clip = p_clip == null ? null : Vide<AudioClip>(p_clip);
			return v_source.gameObject;
		}
		// Audio_Race and Audio_Saturation each sit on an AudioSource with no clip and hold four
		// loop clips of their own.
		Audio_Race v_race = Source("Audio_Race", null).AddComponent<Audio_Race>();
		v_race.pu_loop_race_1 = Vide<AudioClip>("loop_race_1");
		v_race.pu_loop_race_2 = Vide<AudioClip>("loop_race_2");
		v_race.pu_loop_race_3 = Vide<AudioClip>("loop_race_3");
		v_race.pu_loop_race_4 = Vide<AudioClip>("loop_race_4");
		Audio_Saturation v_saturation = Source("Audio_Saturation", null).AddComponent<Audio_Saturation>();
		v_saturation.pu_loop_saturation_1 = Vide<AudioClip>("loop_saturation_1");
		v_saturation.pu_loop_saturation_2 = Vide<AudioClip>("loop_saturation_2");
		v_saturation.pu_loop_saturation_3 = Vide<AudioClip>("loop_saturation_3");
		v_saturation.pu_loop_saturation_4 = Vide<AudioClip>("loop_saturation_4");

		m.pu_main_camera = d.camera;
		m.pu_avatar = d.avatar;
		m.pu_avatar_halo = d.halo;
		m.pu_avatar_trigger = d.trigger;
		m.pu_modele_oeuf = d.oeuf;
		m.pu_modele_etre = d.etre;
		m.pu_cylindre_murs = d.cylindre;
		m.pu_mur = d.mur;
		m.pu_masque_strate = d.masque;
		m.pu_masque_next_strate = d.masque_next;
		m.pu_spawn_nord = new GameObject("Spawn_Nord");
		m.pu_spawn_est = new GameObject("Spawn_Est");
		m.pu_spawn_sud = new GameObject("Spawn_Sud");
		m.pu_spawn_ouest = new GameObject("Spawn_Ouest");
		m.pu_tab_background = d.fonds;
		// Four race and four saturation sources, each with its numbered clip, race_1 to race_4 and
		// saturation_1 to saturation_4.
		m.pu_tab_audio_race = Enumerable.Range(1, 4).Select(i => Source("Audio_Race_" + i, "race_" + i)).ToArray();
		m.pu_tab_audio_saturation = Enumerable.Range(1, 4).Select(i => Source("Audio_Saturation_" + i, "saturation_" + i)).ToArray();
		m.pu_audio_event = Source("Audio_Event", null);
		m.pu_audio_alert_timer = Source("Audio_Alert_Timer", "fx_alerte");
		m.pu_tab_texture_avatar = Textures("avatar", 2);
		m.pu_tab_texture_halo_avatar = d.halos;
		m.pu_tab_texture_oeuf = d.oeufs;
		m.pu_tab_texture_oeuf_blink = d.oeuf_blink;
		m.pu_tab_texture_oeuf_eclosion = d.eclosion;
		m.pu_tab_texture_etre = d.etres;
		m.pu_tab_texture_etre_blink = d.etre_blink;
		m.pu_tab_texture_strate_bbg = d.strate_bbg;
		m.pu_tab_texture_strate_blink_bbg = d.strate_blink_bbg;
		m.pu_tab_texture_strate_explosion_bbg = d.strate_explosion_bbg;
		m.pu_tab_texture_strate_wbg = d.strate_wbg;
		m.pu_tab_texture_strate_blink_wbg = d.strate_blink_wbg;
		m.pu_tab_texture_strate_explosion_wbg = d.strate_explosion_wbg;
		m.pu_tab_texture_next_strate = d.next_strate;
		m.pu_tab_texture_mode_bbg = Textures("mode_bbg", 8);
		m.pu_tab_texture_mode_wbg = Textures("mode_wbg", 8);
		m.pu_tab_texture_timer_bbg = Textures("timer_bbg", 3);
		m.pu_tab_texture_timer_wbg = Textures("timer_wbg", 3);
		m.pu_texture_bouton_On_bbg = d.on_bbg;
		m.pu_texture_bouton_Off_bbg = d.off_bbg;
		m.pu_texture_bouton_On_wbg = d.on_wbg;
		m.pu_texture_bouton_Off_wbg = d.off_wbg;
		// Eleven blank clips in this order, made by passing Vide<AudioClip> as a method group.
		m.pu_tab_audioclip = new[] { "fx_strate_1", "fx_strate_2", "fx_strate_3", "fx_strate_4", "fx_4", "fx_game_over", "fx_6", "fx_7", "fx_8", "fx_9", "fx_10" }.Select(Vide<AudioClip>).ToArray();
		m.pu_guitext_score = Objet<GUIText>("GUIText_Score");
		m.pu_guitext_multiplicateur = Objet<GUIText>("GUIText_Multiplicateur");
		m.pu_guitext_temps_restant = Objet<GUIText>("GUIText_Temps_Restant");
		m.pu_guitext_game_over = Objet<GUIText>("GUIText_Game_Over");
		// The game-over text and texture start hidden.
		m.pu_guitext_game_over.enabled = false;
		m.pu_guitexture_game_over = Objet<GUITexture>("GUITexture_Game_Over");
		m.pu_guitexture_game_over.enabled = false;
		m.pu_guitexture_mode = Objet<GUITexture>("GUITexture_Mode");
		m.pu_guitexture_timer = Objet<GUITexture>("GUITexture_Timer");
		m.pu_tab_boutons_vitesse = d.boutons_vitesse;
		m.pu_gui_menu_pause = d.menu_pause;

		m.pu_nombre_etres_initiaux = 2;
		m.pu_duree_pulse_total = 1.1f;
		m.pu_duree_pulse_light = 1.0f;
		m.pu_pulse_curve = d.courbe;
		m.pu_modif_distance_pulse = 1;
		m.pu_modif_force_pulse = 5;
		m.pu_augmentation_saturation = 1;
		m.pu_augmentation_score = 100;
		// Nine multipliers, indexes 0 to 8.
		m.pu_multiplicateur_score_race = new float[] { 0, 1, 1, 2, 3, 4, 5, 6, 7 };
		m.pu_duree_ponte = 10;
		m.pu_duree_eclosion = 16;
		m.pu_duree_perte_vie = 5;
		m.pu_range_detect = 5;
		m.pu_nbr_pv_etre = 7;
		m.pu_modif_scale_avatar = 0.02f;
		m.pu_radius_initial = 5;
		m.pu_coef_scale_strate = 1.5f;
		m.pu_saturation_strate_1 = 10;
		m.pu_gain_temps_fixe = 10;
		m.pu_gain_temps_par_strate = 5;
	}
}
