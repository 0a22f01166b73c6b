using UnityEngine;

public class ButtonNewGame : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(collider2D.OverlapPoint(worldPos)) 
			{
				Application.LoadLevel(1);
			}
		}
	}
}
