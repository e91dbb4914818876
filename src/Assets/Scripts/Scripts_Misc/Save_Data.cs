/*
 * Survives scene loads and holds the static starting cell count set by the menu.
 */
using System;
using UnityEngine;

[Serializable]
public class Save_Data : MonoBehaviour
{
	public static int s_nbr_cellule_initiales;

	public virtual void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public virtual void Main()
	{
	}
}
