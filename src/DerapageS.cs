/*
 * Each physics step, classifies the body's motion either as sliding sideways or as wheel slip; at
 * most one of the two flags ends up set.
 */
using UnityEngine;

public class DerapageS : MonoBehaviour {

	public Rigidbody rb;
	
	public bool slide;
	public bool derape;
	
	public float VSlideLimit=2f;
	public float r=0.55f;
	public float VDerapeLimit=2f;
	
	void FixedUpdate(){
	
		//cheking slide
		slide=false;
		derape=false;
		
		float v=Vector3.Dot(rb.velocity,transform.right);
		if (Mathf.Abs(v)>VSlideLimit) slide=true;
		
		//cheking derapage
		if (!slide){
			float v2=Mathf.Abs(r * Vector3.Dot(rb.angularVelocity,transform.right));
			// Compares the rim speed from spin about the right axis with the linear speed.
			// Example: r 0.55 and a spin of 20 rad/s give 11; at a speed of 8, the gap of 3
			// exceeds 2.
			if (Mathf.Abs(v2-rb.velocity.magnitude)>VDerapeLimit) derape=true;
		}
			

	}
}
