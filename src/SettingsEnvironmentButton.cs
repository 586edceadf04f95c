/*
 * Clicking this object loads the scene at build index 7, replacing the current scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SettingsEnvironmentButton : MonoBehaviour
{
	public Texture2D normalTex;
	
	public Texture2D hoverTex;
	
	public SettingsEnvironmentButton()
	{
	}
	
	public virtual void OnMouseDown()
	{
		Application.LoadLevel(7);
	}
}
