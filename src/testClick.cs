/*
 * Logs a fixed message to the Unity console whenever checkClick is invoked.
 */
using UnityEngine;

public class testClick : MonoBehaviour {

	public void checkClick() 
	{
		Debug.Log("clicked");
	}
}
