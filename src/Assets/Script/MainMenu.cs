/*
 * Each frame, Escape closes the open overlay, and a left click mapped to world space is tested
 * against each button collider in turn to load scene 1 or open an overlay.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public Transform buttonNew;
	public Transform buttonAbout;
	public Transform buttonSetting;
	public Transform aboutScreen;
	public Transform settingScreen;
	public Transform buttonCloseAbout;
	
	// Update is called once per frame
	Vector3 worldPos;
	void Update () {
		// GetKey is true every frame the key is held, so with both overlays open the about screen
		// closes first and settings on the next frame.
		if(Input.GetKey(KeyCode.Escape)) {
			if(aboutScreen.gameObject.activeSelf) 
					aboutScreen.gameObject.SetActive(false);
			else if(settingScreen.gameObject.activeSelf)
					settingScreen.gameObject.SetActive(false);
		}
		if(Input.GetMouseButtonDown(0))
		{
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(buttonNew.collider2D.OverlapPoint(worldPos)) 
			{
				Application.LoadLevel(1);
			}
			else if(buttonAbout.collider2D.OverlapPoint(worldPos)) {
				aboutScreen.gameObject.SetActive(true);

			}
			else if(buttonSetting.collider2D.OverlapPoint(worldPos)) {
				settingScreen.gameObject.SetActive(true);
			}
		}
	}
}
