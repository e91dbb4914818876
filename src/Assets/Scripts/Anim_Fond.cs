/*
 * Scrolls the renderer's main texture by adding pr_vitesse_x and pr_vitesse_y to its offset every
 * frame, so speed is per frame.
 */
using UnityEngine;

[System.Serializable]
public class Anim_Fond : MonoBehaviour {
	public float pr_vitesse_x;
	public float pr_vitesse_y;

	void Update () {
		float v_offsetx = renderer.material.mainTextureOffset.x + pr_vitesse_x;
		float v_offsety = renderer.material.mainTextureOffset.y + pr_vitesse_y;
		
		renderer.material.mainTextureOffset = new Vector2 (v_offsetx, v_offsety);
	}
}
