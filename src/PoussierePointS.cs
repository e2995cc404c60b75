/*
 * Keeps a dust emitter at an offset from a reference point and emits dust only while the watched
 * CollideS reports contact, with the particle count scaled by speed.
 */
using UnityEngine;

public class PoussierePointS : MonoBehaviour {

	public Transform reference;
	public Transform referentiel;
	public Transform Destination;
	public ParticleSystem ParticleS;
	public Rigidbody rb;
	public CollideS BCollisionS;
	public float VelMin,VelMax,t;
	public int MaxParticles=40;
	public Vector3 delta;
	
	void Start () {
		
	}
	void FixedUpdate () {
		Destination.position=reference.position+referentiel.TransformDirection(delta);
		
		
		if (BCollisionS.BCollision){
			t=Mathf.InverseLerp(VelMin,VelMax,rb.velocity.magnitude);
			// InverseLerp clamps t to the range 0 to 1. Example: VelMin 2, VelMax 12 and a speed
			// of 7 give t 0.5, which allows 20 of 40 particles.
			ParticleS.maxParticles=(int)Mathf.Lerp(0,MaxParticles,t);
			ParticleS.emissionRate=100f;
		}
		else{
			ParticleS.emissionRate=0f;
		}
	}
}
