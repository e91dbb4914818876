/*
 * While the static s_move_allowed flag is true, moves the cursor each frame to the point under the
 * mouse. The ray is cast from this camera, reaches up to 20 units and tests only the layers in a
 * single-bit mask.
 */
using System;
using UnityEngine;

[System.Serializable]
public class T_Camera_RC : MonoBehaviour
{
	public GameObject pu_cursor;

	[NonSerialized]
	public static bool s_move_allowed;

	public virtual void Update()
	{
		if (s_move_allowed)
		{
			Ray v_screen_ray = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			RaycastHit v_hit = default(RaycastHit);
			int v_terrain_layermask = 256;
			// When the ray hits nothing, the cursor keeps its last position.
			if (Physics.Raycast(v_screen_ray, out v_hit, 20f, v_terrain_layermask))
				pu_cursor.transform.position = v_hit.point;
		}
	}

	public virtual void Main()
	{
	}
}
