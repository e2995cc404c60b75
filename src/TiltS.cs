/*
 * Rolls this object around its own forward axis by the negated accelerometer value each time that
 * event fires.
 */
using UnityEngine;

public class TiltS : MonoBehaviour {

	void OnEnable(){
		AccelerometreS.S_Accelerometer+= acc;
	}
	
	void OnDisable(){
		AccelerometreS.S_Accelerometer-= acc;
	}

	void acc(float a){
		transform.RotateAround(transform.position,transform.forward, -a );
	}
}
