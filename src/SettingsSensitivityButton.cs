/*
 * Clicking this object loads the scene at build index 6, replacing the current scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SettingsSensitivityButton : MonoBehaviour
{
	public Texture2D normalTex;
	
	public Texture2D hoverTex;
	
	public SettingsSensitivityButton()
	{
	}
	
	public virtual void OnMouseDown()
	{
		Application.LoadLevel(6);
	}
}
