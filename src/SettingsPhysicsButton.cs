/*
 * Clicking this object loads the scene at build index 8, replacing the current scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SettingsPhysicsButton : MonoBehaviour
{
	public Texture2D normalTex;
	
	public Texture2D hoverTex;
	
	public SettingsPhysicsButton()
	{
	}
	
	public virtual void OnMouseDown()
	{
		Application.LoadLevel(8);
	}
}
