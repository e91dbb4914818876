/*
 * At start, sets this GUI text's material from the shared colour choice: 0 gets the bbg material,
 * anything else the wbg one.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIText_Initialisation : MonoBehaviour
{
	public Material g_text_bbg;

	public Material g_text_wbg;

	public virtual void Start()
	{
		if (Main_Manager.s_mm_choix_couleur == 0)
		{
			guiText.material = g_text_bbg;
		}
		else
		{
			guiText.material = g_text_wbg;
		}
	}

	public virtual void Main()
	{
	}
}
