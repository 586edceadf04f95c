/*
 * Touch toggle for gearDown, placed as a mirror of the flap switch on the other side of the
 * anchor. It starts false with the switchOn texture, so here switchOn means false and switchOff
 * means true.
 */
using UnityEngine;

public class GearSwitch : MonoBehaviour {
	
	public Texture2D switchOn, switchOff;
	public static bool gearDown = false;
	
	public double screenW, screenH;
	
	// Use this for initialization
	void Start ()
	{
		gearDown = false;
		guiTexture.texture = switchOn;
		
		screenW = Screen.width;
		screenH = Screen.height;
		// Shifted left by W/60 plus its own width W/14, so its right edge ends W/60 left of the
		// anchor.
		guiTexture.pixelInset = new Rect(0-(float)screenW/60 - (float)screenW/14,0-(float)screenW/4,(float)screenW/14,(float)screenW/14);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touches.Length > 0)
	{
	    for (int i = 0; i < Input.touchCount; i++)
	    {
	         if (guiTexture.HitTest(Input.GetTouch(i).position)) 
				{
					if (Input.GetTouch(i).phase == TouchPhase.Began)
					{
						if (guiTexture.texture == switchOff) 
						{		
							guiTexture.texture = switchOn;
							gearDown = false;
						}else 
						{
							guiTexture.texture = switchOff;
							gearDown = true;
						}
				}
			}
	    }
	}
	}
}
