/*
 * Drives an aircraft selection menu: on start it seeds stored settings and preselects the middle
 * model, then each frame the horizontal mouse position above the bottom fifth of the screen picks
 * one of three models. The choice is kept in the static levelNo as 1, 2 or 3, and the chosen model
 * spins under the only lit spotlight.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuSpitfire : MonoBehaviour {
	public GameObject Mig3Model;
	public GameObject Mig18Model;
	public GameObject Mig29Model;
	public bool rotatinga;
	public bool rotatingm;
	public bool rotatingf;
	public GameObject spotlighta;
	public GameObject spotlightm;
	public GameObject spotlightf;
	public float width;
	public float buttonArea;
	[NonSerialized]
	public static int levelNo;
	public int firstTime;
	public GUIText StatusText;

	public virtual void Start () {
		// GetInt returns 0 for a missing key, so a first run takes the defaults branch.
		firstTime = PlayerPrefs.GetInt ("FirstTime");
		if (firstTime == 0) {
			PlayerPrefs.SetInt ("Roll", 50);
			PlayerPrefs.SetInt ("Pitch", 50);
			PlayerPrefs.SetInt ("Yaw", 50);
			PlayerPrefs.SetInt ("FirstTime", 1);
			PlayerPrefs.SetInt ("PhysicsSpeed", 80);
			PlayerPrefs.SetInt ("ModeNumber", 2);
		}
		// Restores the defaults of these two keys if either was stored as 0.
		if (PlayerPrefs.GetInt ("ModeNumber") == 0)
			PlayerPrefs.SetInt ("ModeNumber", 2);
		if (PlayerPrefs.GetInt ("PhysicsSpeed") == 0)
			PlayerPrefs.SetInt ("PhysicsSpeed", 80);
		levelNo = 2;
		rotatingm = true;
		spotlighta.light.intensity = 0;
		spotlightf.light.intensity = 0;
		spotlightm.light.intensity = 2;
		width = Screen.width;
		// Integer division: a 768-pixel-high screen gives 153, and mouse y counts from the bottom,
		// so the lowest 153 pixels select nothing.
		buttonArea = Screen.height / 5;
	}

	public virtual void Update () {
		//Rotating Mig-3
		if (rotatinga) {
			this.Mig3Model.transform.Rotate (new Vector3 (0, 1, 0));
			spotlighta.light.intensity = 2;
			spotlightm.light.intensity = 0;
			spotlightf.light.intensity = 0;
		}
		// Selection follows pointer position alone, with no click. With width 1200 the bands are x
		// below 396, 396 to 792, and 792 to 1200. A newly chosen model starts spinning next frame,
		// because its rotate check runs before this test.
		if (Input.mousePosition.x > 0 && Input.mousePosition.x < width * 0.33f && Input.mousePosition.y > buttonArea) {
			levelNo = 1;
			rotatinga = true; // Mig-3!
			rotatingm = false;
			rotatingf = false;
		}
		//Rotating Mig-18
		if (rotatingm) {
			Mig18Model.transform.Rotate (new Vector3 (0, 1, 0));
			spotlightm.light.intensity = 2;
			spotlighta.light.intensity = 0;
			spotlightf.light.intensity = 0;
		}
		if (Input.mousePosition.x > width * 0.33f && Input.mousePosition.x < width * 0.66f && Input.mousePosition.y > buttonArea) {
			levelNo = 2;
			rotatingm = true; // Mig-18!
			rotatinga = false;
			rotatingf = false;
		}
		//Rotating Mig-29
		if (rotatingf) {
			this.Mig29Model.transform.Rotate (new Vector3 (0, 1, 0));
			spotlightf.light.intensity = 2;
			spotlightm.light.intensity = 0;
			spotlighta.light.intensity = 0;
		}
		if (Input.mousePosition.x > width * 0.66f && Input.mousePosition.x < width && Input.mousePosition.y > buttonArea) {
			levelNo = 3;
			rotatingf = true; // Mig-29!
			rotatinga = false;
			rotatingm = false;
		}
		// Quits regardless of where the pointer is.
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.Quit ();
	}
}
