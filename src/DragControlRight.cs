/*
 * Right-hand twin of the left stick script: touches dragged over this object set controlRightX and
 * controlRightY, and a knob texture follows the finger. The two scripts split the modes, so the
 * axis held at -100 on start sits here in mode 1 and on the left in mode 2.
 */
using UnityEngine;

public class DragControlRight : MonoBehaviour {
	
	public GUIText myGuiRight;
	public GUITexture myRightControl;
	public GUITexture myRightController;
	/// <summary>
	/// Static, so the reading is a single value reached through the class name.
	/// </summary>
	public static float controlRightX, controlRightY;
	public double screenW, screenH;
	public int modeNumber;
	void Start () {
		
		controlRightX = 0;	
		Vector3 position = transform.position;
		position.z = -10;
		transform.position = position;
		
		position = myRightControl.transform.position;
		position.z = -1;
		myRightControl.transform.position = position;
		
		screenW = Screen.width;
		screenH = Screen.height;
		// The pad's inset begins W/6 right of the anchor and is W/4 square; for example, width 600
		// gives a 150 px pad starting 100 px right.
		myRightController.guiTexture.pixelInset = new Rect((float)screenW/6, -(float)screenH/2.5f, (float)screenW/4,(float)screenW/4);
		
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
		
		if (modeNumber == 1)
		{
			controlRightY = -100;
			myRightControl.guiTexture.pixelInset = new Rect((float)screenW/6, 0-(float)screenH/2.5f - (float)screenW/8, (float)screenW/4,(float)screenW/4);
		}
		else
		{ 
			controlRightY = 0;
			myRightControl.guiTexture.pixelInset = new Rect((float)screenW/6, -(float)screenH/2.5f, (float)screenW/4,(float)screenW/4);
		}
	}
	
	// Update is called once per frame
	void Update() {
	    if (Input.touches.Length > 0)
		{
	    	for (int i = 0; i < Input.touchCount; i++)
			{
				// A touch ending anywhere, even on another control, recentres X; Y recentres only
				// in mode 2, and otherwise the knob is redrawn at Y*(W/4)/200 px.
				if (Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					Vector3 position = myRightControl.transform.position;
					position.z = -1;
					myRightControl.transform.position = position;
					
					controlRightX = 0;
					if (modeNumber == 2)
					{
						controlRightY = 0;
						myRightControl.guiTexture.pixelInset = new Rect((float)screenW/6, 0-(float)screenH/2.5f, (float)screenW/4,(float)screenW/4);
					}
					else
						myRightControl.guiTexture.pixelInset = new Rect((float)screenW/6, 0-(float)screenH/2.5f + controlRightY*((float)screenW/4)/200, (float)screenW/4,(float)screenW/4);
				} 
				if (guiTexture.HitTest(Input.GetTouch(i).position)) 
				{
					if (Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						// The offset is taken from x = W/2 + W/6 + W/8 and scaled by 200/(W/4).
						// With width 800 that point is about 633, so a finger at 733 reads 100 and
						// one at 533 reads -100.
						controlRightX = -((float)screenW/2 + (float)screenW/6 + (float)screenW/8) + Input.GetTouch(i).position.x;
						controlRightX = controlRightX*200/((float)screenW/4);
						controlRightY = -((float)screenH/2 + (float)screenW/8 - (float)screenH/2.5f) + Input.GetTouch(i).position.y;
						controlRightY = controlRightY*200/((float)screenW/4);
						
						myRightControl.guiTexture.pixelInset = new Rect((float)screenW/6 + (Input.GetTouch(i).position.x - ((float)screenW/2 + (float)screenW/6 + (float)screenW/8)),-(float)screenH/2.5f + (Input.GetTouch(i).position.y - ((float)screenH/2 + (float)screenW/8 - (float)screenH/2.5f)),(float)screenW/4,(float)screenW/4);
						
						Vector3 position = myRightControl.transform.position;
						position.z = -1;
						myRightControl.transform.position = position;
					}
				}
			}
	    }
	}
}
