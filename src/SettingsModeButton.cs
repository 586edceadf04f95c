/*
 * Clicking this object loads the scene at build index 9, replacing the current one.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SettingsModeButton : MonoBehaviour
{
	public Texture2D normalTex;
	
	public Texture2D hoverTex;
	
	public SettingsModeButton()
	{
	}
	
	public virtual void OnMouseDown()
	{
		Application.LoadLevel(9);
	}
}
