/*
 * Aircraft picker for a menu screen. On the first run it stores default settings in PlayerPrefs.
 * Then, each frame, whichever third of the screen the mouse is over selects the left, middle or
 * right model, which rotates under the only lit spotlight while levelNo holds 1, 2 or 3.
 */
using UnityEngine;

public class MenuMustang : MonoBehaviour {
	
	public GameObject albatros;
	public GameObject mustang;
	public GameObject falcon;
	public bool rotatinga;
	public bool rotatingm;
	public bool rotatingf;
	
	
	public GameObject spotlighta;
	public GameObject spotlightm;
	public GameObject spotlightf;
	public float width;
	public float buttonArea;
	
	
	// The pick is kept in MenuSpitfire.levelNo, which FlyButton reads.
	public static int levelNo { get { return MenuSpitfire.levelNo; } set { MenuSpitfire.levelNo = value; } }
	
	public int firstTime;
	public GUIText myGui;
	public void Start ()
	{
		// first time game is played
		firstTime = PlayerPrefs.GetInt("FirstTime");
		// GetInt returns 0 for a missing key, so 0 signals a first run.
		if (firstTime == 0)
		{
			PlayerPrefs.SetInt("Roll", 50);
			PlayerPrefs.SetInt("Pitch", 50);
			PlayerPrefs.SetInt("Yaw", 50);
			PlayerPrefs.SetInt("FirstTime", 1);
			PlayerPrefs.SetInt("PhysicsSpeed", 80);
			PlayerPrefs.SetInt("ModeNumber", 2);
		}
		// Either key holding 0 is restored to its default on any start, not just the first.
		if (PlayerPrefs.GetInt("ModeNumber") == 0)
		{
			PlayerPrefs.SetInt("ModeNumber", 2);
		}
		if (PlayerPrefs.GetInt("PhysicsSpeed") == 0)
		{
			PlayerPrefs.SetInt("PhysicsSpeed", 80);
		}
		
		// The middle model is selected at start.
		levelNo = 2;
		rotatingm = true;	
		spotlighta.light.intensity = 0;
		spotlightf.light.intensity = 0;
		spotlightm.light.intensity = 2;		
		
		width = Screen.width;
		// Integer division: a 700 px height gives 140. Selection follows hover, and a mouse at or
		// below this height chooses nothing.
		buttonArea = Screen.height/5;
	}
	
	public void Update () {
		
		if (rotatinga)
		{
			albatros.transform.Rotate(new Vector3 (0, 1, 0));
			spotlighta.light.intensity = 2;
			spotlightm.light.intensity = 0;
			spotlightf.light.intensity = 0;
		}
		// The width is cached in Start and bounds are strict: width 900 splits at 297 and 594, and
		// an x of exactly either value keeps the earlier pick.
		if (Input.mousePosition.x > 0)	if (Input.mousePosition.x < width*0.33f)  if (Input.mousePosition.y > buttonArea)
		{
			levelNo = 1;
			rotatinga = true;
			rotatingm = false;
			rotatingf = false;
		}
		
		if (rotatingm)
		{
			mustang.transform.Rotate(new Vector3 (0, 1, 0));
			spotlightm.light.intensity = 2;
			spotlighta.light.intensity = 0;
			spotlightf.light.intensity = 0;
		}
		if (Input.mousePosition.x > width*0.33f)	if (Input.mousePosition.x < width*0.66f) if (Input.mousePosition.y > buttonArea)
		{
			levelNo = 2;
			rotatingm = true;
			rotatinga = false;
			rotatingf = false;
		}
		
		if (rotatingf)
		{
			falcon.transform.Rotate(new Vector3 (0, 1, 0));
			spotlightf.light.intensity = 2;
			spotlightm.light.intensity = 0;
			spotlighta.light.intensity = 0;
		}
		if (Input.mousePosition.x > width*0.66f)	if (Input.mousePosition.x < width)  if (Input.mousePosition.y > buttonArea)
		{
			levelNo = 3;
			rotatingf = true;
			rotatinga = false;
			rotatingm = false;
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		Application.Quit();
	}
	
	
}
