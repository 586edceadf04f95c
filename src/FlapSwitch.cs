/*
 * Touch toggle for flapDown, which is set to true each time Start runs; the shown texture is the
 * state, with switchOn meaning true.
 */
using UnityEngine;

public class FlapSwitch : MonoBehaviour {
	
	public Texture2D switchOn, switchOff;
	public static bool flapDown = true;
	
		public double screenW, screenH;

	// Use this for initialization
	void Start () {
		flapDown = true;
		guiTexture.texture = switchOn;
		
		screenW = Screen.width;
		screenH = Screen.height;
		// Square W/14 wide, placed W/60 right of the anchor and W/4 below it.
		guiTexture.pixelInset = new Rect((float)screenW/60,0-(float)screenW/4,(float)screenW/14,(float)screenW/14);
	}
	
	// Update is called once per frame
	void Update () {
	if (Input.touches.Length > 0)
	{
	    for (int i = 0; i < Input.touchCount; i++)
	    {
	        if (guiTexture.HitTest(Input.GetTouch(i).position)) 
		{
			// Only Began toggles, so a held finger flips the switch once.
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if (guiTexture.texture == switchOff) 
				{		
					guiTexture.texture = switchOn;
					flapDown = true;
				}else 
				{
					guiTexture.texture = switchOff;
					flapDown = false;
				}
			}
		}
	    }
	}
	}
}
