/*
 * A left click, mapped through this object's own camera, loads scene 0 if it hits backtomenu's
 * collider.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	// Update is called once per frame

	public Transform backtomenu;
	Vector3 worldPos;

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			worldPos = camera.ScreenToWorldPoint(Input.mousePosition);
			if(backtomenu.collider2D.OverlapPoint(worldPos)) {
				Application.LoadLevel(0);
			}
		}
	}
}
