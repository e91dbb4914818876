/*
 * Drives the mode-selection buttons. One script instance sits on each button, and the GameObject's
 * name picks which switch case runs. Hovering writes that mode's description into the hint text,
 * and leaving clears it. Clicking one of the first three buttons stores a mode index in the static
 * Main_Manager.s_mm_choix_mode and loads scene 3; the other five only play a click sound. Names
 * other than Button_Mode_1 to Button_Mode_8 match no case and do nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GUI_Boutons_Mode : MonoBehaviour
{
	/// <summary>
	/// Text element whose content OnMouseOver replaces and OnMouseExit empties.
	/// </summary>
	public GUIText pu_guitext_hint;

	/// <summary>
	/// Unity calls this every frame while the pointer is over the collider, so the text is
	/// reassigned on each of those frames, not only on entry.
	/// </summary>
	public virtual void OnMouseOver()
	{
		switch (gameObject.name)
		{
		case "Button_Mode_1":
			pu_guitext_hint.text = "TIME\nMake your species proliferate to score.\nThe more species you have, the higher your score will be.\nSaturate the playground to avoid\nthe end of time and get new species.";
			break;
		case "Button_Mode_2":
			pu_guitext_hint.text = "SKIRMISH\nMake your species proliferate to score.\nSaturate the playground to avoid the end of time.\nThe initial state of the game is random.";
			break;
		case "Button_Mode_3":
			pu_guitext_hint.text = "RESET\nMake your species proliferate to score\nand saturate the playground to avoid the end of time.\nThe destruction of boundaries resets the system.";
			break;
		case "Button_Mode_4":
			pu_guitext_hint.text = "COMBO\nMake your eggs hatch in a predetermined order\nto make combinations and score.\nEach combination carried increments the timer.\nFailure will decrement the timer.\nNOT AVAILABLE YET";
			break;
		case "Button_Mode_5":
			pu_guitext_hint.text = "BATTLES\nMake your species proliferate to destroy\nthe other one by one.\nKill the enemies to score.\nThe extinction of an opposing species increments the timer.\nNOT AVAILABLE YET";
			break;
		case "Button_Mode_6":
			pu_guitext_hint.text = "GUERILLA\nMake your species proliferate to establish\nyour dominance in the melee.\nKill the enemies to score.\nThe extinction of a species opposing increment the timer.\nNOT AVAILABLE YET";
			break;
		case "Button_Mode_7":
			pu_guitext_hint.text = "WAVES\nThe boundaries of the playing space approach slowly.\nIts state depends on its size.\nMake your species proliferate to destroy it,\nget new species and score.\nThe bigger it is, the more it increments the timer.\nNOT AVAILABLE YET";
			break;
		case "Button_Mode_8":
			pu_guitext_hint.text = "RAINBOW\nThe boundaries of the playground approach slowly.\nMake your species proliferate to destroy it,\nget new species and score.\nBut be careful if you try to get a species that you\nalready have, all members of this species will disappear.\nNOT AVAILABLE YET";
			break;
		}
	}

	/// <summary>
	/// Empties the hint so no description is left behind after the pointer leaves a button.
	/// </summary>
	public virtual void OnMouseExit()
	{
		pu_guitext_hint.text = string.Empty;
	}

	/// <summary>
	/// Clicks branch on the same names as OnMouseOver, so renaming a button object changes both its
	/// hint and its action.
	/// </summary>
	public virtual void OnMouseDown()
	{
		switch (gameObject.name)
		{
		case "Button_Mode_1":
			// The stored index is zero-based while button names start at 1: Button_Mode_1 stores 0
			// and Button_Mode_3 stores 2. The value is held in a static field, so it is not tied
			// to any instance in the menu scene.
			Main_Manager.s_mm_choix_mode = 0;
			Application.LoadLevel(3);
			((Audio_Clic_Boutons)GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons))).Play_Sound(1);
			break;
		case "Button_Mode_2":
			Main_Manager.s_mm_choix_mode = 1;
			Application.LoadLevel(3);
			((Audio_Clic_Boutons)GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons))).Play_Sound(1);
			break;
		case "Button_Mode_3":
			Main_Manager.s_mm_choix_mode = 2;
			Application.LoadLevel(3);
			((Audio_Clic_Boutons)GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons))).Play_Sound(1);
			break;
		// Modes 4 to 8 leave s_mm_choix_mode and the current scene unchanged and only play sound
		// 0.
		case "Button_Mode_4":
			((Audio_Clic_Boutons)GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons))).Play_Sound(0);
			break;
		case "Button_Mode_5":
			((Audio_Clic_Boutons)GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons))).Play_Sound(0);
			break;
		case "Button_Mode_6":
			((Audio_Clic_Boutons)GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons))).Play_Sound(0);
			break;
		case "Button_Mode_7":
			((Audio_Clic_Boutons)GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons))).Play_Sound(0);
			break;
		case "Button_Mode_8":
			((Audio_Clic_Boutons)GameObject.Find("GO_Audio_Clic").GetComponent(typeof(Audio_Clic_Boutons))).Play_Sound(0);
			break;
		}
	}

	public virtual void Main()
	{
	}

}
