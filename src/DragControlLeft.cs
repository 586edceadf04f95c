/*
 * Reads touches on the left pad as a two-axis stick and draws a knob that follows the finger.
 * Start lays out the pad and knob from the screen size and the stored ModeNumber. Update rewrites
 * the shared static axis values on each frame that a touch moves over this object, and puts them
 * back when any touch ends.
 */
using UnityEngine;

public class DragControlLeft : MonoBehaviour {
	
	public GUIText myGuiLeft;
	public GUITexture myLeftControl;
	public GUITexture myLeftController;
	/// <summary>
	/// Static, so the reading is a single value reached through the class name; controlLeftY holds
	/// -99 only until Start runs.
	/// </summary>
	public static float controlLeftX, controlLeftY = -99;
	public double screenW, screenH;
	public int modeNumber;
	void Start () {
		controlLeftX = 0;	
		Vector3 position = transform.position;
		// The pad sits at z -10 and the knob at -1, which keeps the knob layered above the pad.
		position.z = -10;
		transform.position = position;
		
		position = myLeftControl.transform.position;
		position.z = -1;
		myLeftControl.transform.position = position;
		
		//Control position
		screenW = Screen.width;
		screenH = Screen.height;
		myLeftController.guiTexture.pixelInset = new Rect(0-(float)screenW/6 - (float)screenW/4, -(float)screenH/2.5f, (float)screenW/4,(float)screenW/4);
		
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
		
		// In mode 2 the Y axis starts at -100, and the knob is drawn W/8 lower, half its own size,
		// to match.
		if (modeNumber == 2)
		{
			controlLeftY = -100;
			myLeftControl.guiTexture.pixelInset = new Rect(0-(float)screenW/6 - (float)screenW/4, 0-(float)screenH/2.5f - (float)screenW/8, (float)screenW/4,(float)screenW/4);
		}
		else
		{ 
			controlLeftY = 0;
			myLeftControl.guiTexture.pixelInset = new Rect(0-(float)screenW/6 - (float)screenW/4, 0-(float)screenH/2.5f, (float)screenW/4,(float)screenW/4);
		}
	}
	
	// Update is called once per frame
	void Update() {
	    if (Input.touches.Length > 0)
		{
	    	for (int i = 0; i < Input.touchCount; i++)
			{
				// Any touch ending anywhere on screen, not only over this pad, recentres X.
				if (Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					Vector3 position = myLeftControl.transform.position;
					position.z = -1;
					myLeftControl.transform.position = position;
					controlLeftX = 0;
					// Mode 1 recentres Y; otherwise Y keeps its value and the knob is redrawn at
					// the matching height, Y*(W/4)/200 px.
					if (modeNumber == 1)
					{
						controlLeftY = 0;
						myLeftControl.guiTexture.pixelInset = new Rect(0-(float)screenW/6 - (float)screenW/4, 0-(float)screenH/2.5f, (float)screenW/4,(float)screenW/4);
					}
					else
					myLeftControl.guiTexture.pixelInset = new Rect(0-(float)screenW/6 - (float)screenW/4, 0-(float)screenH/2.5f + controlLeftY*((float)screenW/4)/200, (float)screenW/4,(float)screenW/4);
				} 
				if (guiTexture.HitTest(Input.GetTouch(i).position)) 
				{
					if (Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						// The touch is measured from the point (W/2 - W/6 - W/8, H/2 - H/2.5 +
						// W/8) and scaled by 200/(W/4). With W 800 that point's x is about 167, so
						// a touch at x 267 gives 100.
						controlLeftX = -((float)screenW/2 - (float)screenW/6 - (float)screenW/8) + Input.GetTouch(i).position.x;
						controlLeftX = controlLeftX*200/((float)screenW/4);
						controlLeftY = -((float)screenH/2 + (float)screenW/8 - (float)screenH/2.5f) + Input.GetTouch(i).position.y;
						controlLeftY = controlLeftY*200/((float)screenW/4);
						
						myLeftControl.guiTexture.pixelInset = new Rect(0-(float)screenW/6 - (float)screenW/4 + (Input.GetTouch(i).position.x - ((float)screenW/2 - (float)screenW/6 - (float)screenW/8)),-(float)screenH/2.5f + (Input.GetTouch(i).position.y - ((float)screenH/2 + (float)screenW/8 - (float)screenH/2.5f)),(float)screenW/4,(float)screenW/4);
						
						Vector3 position = myLeftControl.transform.position;
						position.z = -1;
						myLeftControl.transform.position = position;
					}
				}
			}
	    }
	}
}
