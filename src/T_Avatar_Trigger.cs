/*
 * Each physics step while an egg or being overlaps the avatar's trigger, this forwards the
 * object's name, parsed as an integer, to T_Main_Script. The tag Oeuf selects
 * Calcul_Influence_Oeuf and the tag Etre selects Calcul_Influence_Etre; other tags are ignored.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class T_Avatar_Trigger : MonoBehaviour
{
	public GameObject pu_manager;

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "Oeuf")
		{
			((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Calcul_Influence_Oeuf(UnityBuiltins.parseInt(other.name));
		}
		else if (other.tag == "Etre")
		{
			((T_Main_Script)pu_manager.GetComponent(typeof(T_Main_Script))).Calcul_Influence_Etre(UnityBuiltins.parseInt(other.name));
		}
	}

	public virtual void Main()
	{
	}

}
