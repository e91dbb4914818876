/*
 * Menu that sets the starting cell count, from 1 to 9, with a vertical axis, shows it in a GUI
 * text, and loads level 1 on the start button; the count sits in a static Save_Data field, so it
 * outlives the scene load.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Script_Menu : MonoBehaviour
{
	public GUIText pu_guitext_nbr_cellules;

	private bool pr_bouton_up;

	public virtual void Awake()
	{
		Save_Data.s_nbr_cellule_initiales = 1;
		pu_guitext_nbr_cellules.text = RuntimeServices.op_Addition("Nombre de Cellules initiales : ", Save_Data.s_nbr_cellule_initiales);
		pr_bouton_up = true;
	}

	public virtual void Update()
	{
		// The flag limits a held press to one step: it drops on a change and rises again only when
		// the axis returns to 0.
		if (Input.GetAxis("Up_Down_Cross") == 1 && pr_bouton_up && Save_Data.s_nbr_cellule_initiales < 9)
		{
			Save_Data.s_nbr_cellule_initiales++;
			pu_guitext_nbr_cellules.text = RuntimeServices.op_Addition("Nombre de Cellules initiales : ", Save_Data.s_nbr_cellule_initiales);
			pr_bouton_up = false;
		}
		else if (Input.GetAxis("Up_Down_Cross") == -1 && pr_bouton_up && Save_Data.s_nbr_cellule_initiales > 1)
		{
			Save_Data.s_nbr_cellule_initiales--;
			pu_guitext_nbr_cellules.text = RuntimeServices.op_Addition("Nombre de Cellules initiales : ", Save_Data.s_nbr_cellule_initiales);
			pr_bouton_up = false;
		}
		if (Input.GetAxis("Up_Down_Cross") == 0)
		{
			pr_bouton_up = true;
		}
		if (Input.GetButtonDown("ButtonStart"))
		{
			Application.LoadLevel(1);
		}
	}

	public virtual void Main()
	{
	}
}
