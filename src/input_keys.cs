using UnityEngine;

public class input_keys : MonoBehaviour {
	
	// Keys stand in for the two sticks, on the sticks' own scale (100 is half a stick), and for
	// the flap and gear switches.
	public static float keyRightX, keyRightY, keyLeftX, keyLeftY;
	public static bool flapDown = true;
	public static bool gearDown = false;
	
	void Start () {
		// The statics outlive the scene, so they are reset here, the switches as FlapSwitch and
		// GearSwitch start.
		keyRightX = 0;
		keyRightY = 0;
		keyLeftX = 0;
		keyLeftY = 0;
		flapDown = true;
		gearDown = false;
	}
	
	// Update is called once per frame
	void Update () {
		keyLeftX = 0;
		if (Input.GetKey(KeyCode.D)) keyLeftX = 100;
		if (Input.GetKey(KeyCode.A)) keyLeftX = -100;
		keyLeftY = 0;
		if (Input.GetKey(KeyCode.W)) keyLeftY = 100;
		if (Input.GetKey(KeyCode.S)) keyLeftY = -100;
		
		keyRightX = 0;
		if (Input.GetKey(KeyCode.RightArrow)) keyRightX = 100;
		if (Input.GetKey(KeyCode.LeftArrow)) keyRightX = -100;
		keyRightY = 0;
		if (Input.GetKey(KeyCode.UpArrow)) keyRightY = 100;
		if (Input.GetKey(KeyCode.DownArrow)) keyRightY = -100;
		
		// Toggle only on the frame the key goes down, so a held key flips the switch once.
		if (Input.GetKeyDown(KeyCode.F)) flapDown = !flapDown;
		if (Input.GetKeyDown(KeyCode.G)) gearDown = !gearDown;
	}
}
