/*
 * At start, sets this GUI texture from the shared colour choice: 0 gets the bbg texture, anything
 * else the wbg one.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITexture_Initialisation : MonoBehaviour
{
	public Texture g_texture_bbg;

	public Texture g_texture_wbg;

	public virtual void Start()
	{
		if (Main_Manager.s_mm_choix_couleur == 0)
		{
			guiTexture.texture = g_texture_bbg;
		}
		else
		{
			guiTexture.texture = g_texture_wbg;
		}
	}

	public virtual void Main()
	{
	}
}
