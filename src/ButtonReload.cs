/*
 * Reloads the scene that was loaded when this button started, when the button is clicked, and
 * sizes its GUI texture from the screen.
 */
using UnityEngine;

[System.Serializable]

public class ButtonReload : MonoBehaviour
{
	public float 	buttonWidth;
	public float 	buttonHeight;
	public int		levelNo;

	public void OnMouseDown ()
	{
		Application.LoadLevel( levelNo );
	}

	public void Start ()
	{
		levelNo = Application.loadedLevel;
		buttonWidth  = Screen.width / 16;
		buttonHeight = Screen.height / 16;
		// The square side uses the integer width/16, so on a 1024x768 screen it is 64 pixels, and
		// the inset is at (-512, -230.4).
		guiTexture.pixelInset = new Rect( -Screen.width / 2 , -Screen.height / 2 + buttonWidth * 2.4f ,
								buttonWidth ,buttonWidth);
	}
	public void Main ()
	{}
}
