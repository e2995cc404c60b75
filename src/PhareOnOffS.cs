/*
 * Turns the assigned headlight Light on or off on request.
 */
using UnityEngine;

public class PhareOnOffS : MonoBehaviour {

	public Light Phares;
	
	public void OnOff(bool b){
		Phares.enabled=b;
	}
}
