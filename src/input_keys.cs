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
		keyLeftX = Axis(KeyCode.D, KeyCode.A);
		keyLeftY = Axis(KeyCode.W, KeyCode.S);
		keyRightX = Axis(KeyCode.RightArrow, KeyCode.LeftArrow);
		keyRightY = Axis(KeyCode.UpArrow, KeyCode.DownArrow);
		
		// Toggle only on the frame the key goes down, so a held key flips the switch once.
		if (Input.GetKeyDown(KeyCode.F)) flapDown = !flapDown;
		if (Input.GetKeyDown(KeyCode.G)) gearDown = !gearDown;
	}
	
	// 100 while the plus key is held, -100 while the minus key is (the minus key wins when both are).
	static float Axis (KeyCode plus, KeyCode minus) {
		if (Input.GetKey(minus)) return -100;
		return Input.GetKey(plus) ? 100 : 0;
	}
}
