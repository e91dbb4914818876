/*
 * Each frame moves pu_cursor to where a mouse ray hits layer 8 within 20 units; on a miss it
 * stays.
 */
using UnityEngine;

[System.Serializable]
public class Camera_RC : MonoBehaviour {
	public GameObject pu_cursor;

	void Update () {
		Ray v_rc = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		RaycastHit v_hit = new RaycastHit();
		int v_mask = 1<<8;
		
		if(Physics.Raycast(v_rc, out v_hit, 20, v_mask))
			pu_cursor.transform.position = v_hit.point;
	}

}
