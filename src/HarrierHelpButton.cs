using UnityEngine;

[System.Serializable]
public class HarrierHelpButton : MonoBehaviour
{
	// Fields
	public Texture2D normalTex;//gui texture to use for normal view
	public Texture2D hoverTex;//gui texture to use for when mouse cursor is hovering over it
	public float buttonWidth;
	public float buttonHeight;
	public float buttonX;
	public float buttonY;
	
	// Methods
	public virtual void OnMouseDown()
	{
		// Build index 10 must remain the help scene.
		Application.LoadLevel (10);
	}

	public virtual void Start()
	{
		//set button sizes
		buttonWidth =  Screen.width/9;
		// Integer division truncates first, so 1920/9 gives 213, not 213.33.
		buttonHeight = Screen.height/9;

		//position button on screen, above all GUI elements
		float buttonZ = 2;
		// Higher z draws in front, so z 2 sits over GUI elements with lower z.
		var updatePosition = guiTexture.transform.position;
		updatePosition.z = buttonZ;
		guiTexture.transform.position = updatePosition;

		//state its starting textures (normal and hover textures)
		guiTexture.texture = normalTex;

		//positions the button properly
		guiTexture.pixelInset = new Rect (Screen.width/2-buttonWidth*1.2f,-Screen.height/2+buttonHeight*0.3f,buttonWidth,buttonHeight);
	
	}

	public virtual void Main()
	{
	}
}
