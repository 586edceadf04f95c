//This script should be placed on an empty gameobject
using UnityEngine;

[System.Serializable]
public class LineDraw : MonoBehaviour {
	
	/// <summary>
	/// Start and Update are empty, so this component does nothing each frame.
	/// </summary>
	public virtual void Start () {
		
	}
	 
	public virtual void Update (){
		
	}
}
