/*
 * Estimates the Rigidbody's acceleration in a coroutine by sampling its velocity about every 0.05
 * seconds, and exposes both the vector and its magnitude.
 */
using UnityEngine;
using System.Collections;

public class AccelerationS : MonoBehaviour {

	public Vector3 Acceleration;
	public float LastAccelerationF;
	public float AccelerationF;
	private Vector3 LastVelocity;
	
	private Rigidbody rb;
	private float t0;
	
	// Use this for initialization
	IEnumerator Start () {
		rb=GetComponent<Rigidbody>();
		LastVelocity=rb.velocity;
		LastAccelerationF=AccelerationF=0f;
		while(true)
		{
			t0=Time.time;
			while(t0+0.05f>Time.time){
				yield return null;
			}
			// Velocity change divided by the time actually waited, which is at least 0.05 s.
			// Example: a velocity going from 10 to 11 along one axis over 0.05 s gives 20.
			Acceleration=(rb.velocity-LastVelocity)/(Time.time-t0);
			LastVelocity=rb.velocity;
			AccelerationF=Acceleration.magnitude;
		}
	}
}
