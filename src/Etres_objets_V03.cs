/*
 * Two serializable data holders for creatures and eggs. Each one clones a Unity prefab at a given
 * position, sets its main texture, names the clone after its numeric ID and tilts it -90 degrees
 * on X. After that it only stores counters, timers, state codes and link IDs, which other code
 * reads and writes through the getters and setters. A creature also keeps its head, mouth and tail
 * child objects, and sizes the head's sphere collider to its detection range. Timers start equal
 * to their durations, state codes start at 1 and link IDs start at -1.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Etre {
	
	private int c_ID ;
	private GameObject c_GO ;
	
	private GameObject c_GO_Tete ;
	private GameObject c_GO_Bouche ;
	private GameObject c_GO_Queue ;
	
	private int c_race ;
	
	private float c_duree_perte_vie ;
	private float c_timer_perte_vie ;
	private int c_pv_max ;
	private int c_pv_actuels ;
	
	private float c_duree_ponte ;
	private float c_timer_ponte ;
	
	private float c_timer_move ;
	private float c_vitesse_move ;
	private float c_vitesse_rotation ;
	private int c_comportement ;
	
	private float c_range_detect ;
	
	private int c_etat ;
	private int c_id_proie ;
	
	private bool c_is_mort_en_cours ;
	private int c_is_absorption_en_cours ;
	
	/// <summary>
	/// The prefab must have a direct child tagged "Etre_Tete" that carries a SphereCollider.
	/// Without one, c_GO_Tete stays null and the collider line at the end of the constructor
	/// throws.
	/// </summary>
	public Etre (int p_ID, GameObject p_GO, Texture p_texture_GO, int p_race, float p_duree_perte_vie, int p_pv_max, float p_duree_ponte, float p_vitesse_move, float p_vitesse_rotation, int p_comportement, float p_range_detect, Vector3 p_position_initiale){
	
	this.c_ID = p_ID;
	this.c_GO = (GameObject)UnityEngine.Object.Instantiate(p_GO, p_position_initiale, Quaternion.identity);
	this.c_GO.renderer.material.SetTexture("_MainTex", p_texture_GO);
	// The name is the ID in decimal text, so ID 7 gives "7". Tagged children get the same name, so
	// a hit on any part gives the same string as the root.
	this.c_GO.name = string.Empty + this.c_ID;
	this.c_GO.transform.Rotate (-90,0,0);
	
	// Only direct children are scanned. If two children share a tag, the later one in transform
	// order overwrites the earlier.
	foreach(Transform child in this.c_GO.transform){
			if(child.tag == "Etre_Tete") {
				this.c_GO_Tete = child.gameObject;
				this.c_GO_Tete.name = string.Empty + this.c_ID;
			}
			else if( child.tag == "Etre_Bouche") {
				this.c_GO_Bouche = child.gameObject;
				this.c_GO_Bouche.name = string.Empty + this.c_ID;			
			}
			else if( child.tag == "Etre_Queue") {
				this.c_GO_Queue = child.gameObject;
				this.c_GO_Queue.name = string.Empty + this.c_ID;
			}
	}
	
	this.c_race = p_race;
	this.c_duree_perte_vie = p_duree_perte_vie;
	// Each timer begins at its full duration. A 5-second loss interval starts the timer at 5, and
	// hit points start at the maximum.
	this.c_timer_perte_vie = this.c_duree_perte_vie;
	this.c_pv_max = p_pv_max;
	this.c_pv_actuels = this.c_pv_max;
	this.c_duree_ponte = p_duree_ponte;
	this.c_timer_ponte = this.c_duree_ponte;
	// The move timer always starts at 2, whatever the constructor arguments are.
	this.c_timer_move = 2;
	this.c_vitesse_move = p_vitesse_move;
	this.c_vitesse_rotation = p_vitesse_rotation;
	this.c_comportement = p_comportement;
	
	this.c_range_detect = p_range_detect;
	
	this.c_etat = 1;
	this.c_id_proie = -1;
	
	this.c_is_mort_en_cours = false;
	// Absorption is held as an int, not a bool, and starts at -1. This class gives it a setter but
	// no getter.
	this.c_is_absorption_en_cours = -1;
	
	// The radius is in the head's local units, so any scale on the head or its parents changes the
	// effective detection distance.
	this.c_GO_Tete.GetComponent<SphereCollider>().radius = this.c_range_detect;
	
	}
	
	public virtual int Get_ID(){return this.c_ID;}
	public virtual GameObject Get_GO(){return this.c_GO;}
	public virtual GameObject Get_GO_Tete(){return this.c_GO_Tete;}
	public virtual GameObject Get_GO_Bouche(){return this.c_GO_Bouche;}
	public virtual GameObject Get_GO_Queue(){return this.c_GO_Queue;}
	public virtual int Get_Race(){return this.c_race;}
	public virtual float Get_Duree_Perte_Vie(){return this.c_duree_perte_vie;}
	public virtual float Get_Timer_Perte_Vie(){return this.c_timer_perte_vie;}
	public virtual int Get_PV_Max(){return this.c_pv_max;}
	public virtual int Get_PV_Actuels(){return this.c_pv_actuels;}
	public virtual float Get_Duree_Ponte(){return this.c_duree_ponte;}
	public virtual float Get_Timer_Ponte(){return this.c_timer_ponte;}
	public virtual float Get_Timer_Move(){return this.c_timer_move;}
	public virtual float Get_Vitesse_Move(){return this.c_vitesse_move;}
	public virtual float Get_Vitesse_Rotation(){return this.c_vitesse_rotation;}
	public virtual int Get_Comportement(){return this.c_comportement;}
	public virtual float Get_Range_Detect(){return this.c_range_detect;}
	public virtual int Get_Etat(){return this.c_etat;}
	public virtual int Get_ID_Proie(){return this.c_id_proie;}
	public virtual bool Get_Is_Mort_En_Cours(){return this.c_is_mort_en_cours;}
	
	/// <summary>
	/// Only the root object is renamed. The head, mouth and tail keep the name of the previous ID.
	/// </summary>
	public virtual void Set_ID(int p_param){this.c_ID = p_param; this.c_GO.name = string.Empty + this.c_ID;}
	public virtual void Set_Timer_Perte_Vie(float p_param){this.c_timer_perte_vie = p_param;}
	public virtual void Set_PV_Actuels(int p_param){this.c_pv_actuels = p_param;}
	public virtual void Set_Timer_Ponte(float p_param){this.c_timer_ponte = p_param;}
	public virtual void Set_Timer_Move(float p_param){this.c_timer_move = p_param;}
	public virtual void Set_Etat(int p_param){this.c_etat = p_param;}
	public virtual void Set_ID_Proie(int p_param){this.c_id_proie = p_param;}
	public virtual void Set_Is_Mort_En_Cours(bool p_param){this.c_is_mort_en_cours = p_param;}
	public virtual void Set_Is_Absorption_En_Cours(int p_param){this.c_is_absorption_en_cours = p_param;}
}

[System.Serializable]
public class Oeuf {
	
	private int c_ID ;
	private GameObject c_GO ; 
	
	private int c_race ;
	private float c_duree_gestation ;
	private float c_timer_gestation ;
	
	private int c_etat ;
	private int c_id_etre ;
	
	private float c_deceleration ;
	
	public Oeuf (int p_ID , GameObject p_GO, Texture p_texture_GO, int p_race, float p_duree_gestation, float p_deceleration, Vector3 p_transform_initial) {
		
	this.c_ID = p_ID;
	// The egg is built the same way as a creature: a clone with a texture, named by ID and given
	// the same -90 degree X tilt, but no children are looked up.
	this.c_GO = (GameObject)UnityEngine.Object.Instantiate(p_GO, p_transform_initial, Quaternion.identity);
	this.c_GO.renderer.material.SetTexture("_MainTex", p_texture_GO);
	this.c_GO.name = string.Empty + this.c_ID;
	this.c_GO.transform.Rotate (-90,0,0);
	
	
	this.c_race = p_race;
	this.c_duree_gestation = p_duree_gestation;
	// The gestation timer starts at the full duration, for example 10 for a 10-second gestation.
	this.c_timer_gestation =  this.c_duree_gestation;
	
	this.c_etat = 1;
	// The creature link starts at -1 and changes only through Set_ID_Etre.
	this.c_id_etre = -1;

	// Deceleration is set only here. After this it is read-only through Get_Deceleration.
	this.c_deceleration = p_deceleration;
	}
	
	public virtual int Get_ID(){return this.c_ID;}
	public virtual GameObject Get_GO(){return this.c_GO;}
	public virtual int Get_Race(){return this.c_race;}
	public virtual float Get_Duree_Gestation(){return this.c_duree_gestation;}
	public virtual float Get_Timer_Gestation(){return this.c_timer_gestation;}
	public virtual int Get_Etat(){return this.c_etat;}
	public virtual int Get_ID_Etre(){return this.c_id_etre;}
	public virtual float Get_Deceleration(){return this.c_deceleration;}
	
	public virtual void Set_Timer_Gestation(float p_param){this.c_timer_gestation = p_param;}
	public virtual void Set_Etat(int p_param){this.c_etat = p_param;}
	public virtual void Set_ID_Etre(int p_param){this.c_id_etre = p_param;}
}
