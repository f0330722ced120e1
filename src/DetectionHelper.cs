/*
 * Component that stores an Enemy reference on its GameObject and has no behaviour of its own.
 */
using UnityEngine;

public class DetectionHelper : MonoBehaviour {
	
	public Enemy enemy;
	
	public DetectionHelper() {
		
	}
}
