/*
 * Switches the exhaust particle system to Rate and MaxParticle while vehiculeS reports a nonzero
 * value, and back to the settings it had at Start when the value is zero.
 */
using UnityEngine;

public class EchapementPSS : MonoBehaviour {

	public float Rate=40;
	public int MaxParticle=40;	
	private float Rate0;
	private int MaxParticle0;

	private ParticleSystem ps;
	
	// Use this for initialization
	void Start () {
		ps=GetComponent<ParticleSystem>();	
		// The original values are captured here so that a zero value can restore them.
		Rate0=ps.emissionRate;
		MaxParticle0=ps.maxParticles;
	}
	
	void OnEnable () {
		vehiculeS.S_Avance+=SetPS;
	}
	void OnDisable () {
		vehiculeS.S_Avance-=SetPS;
	}
	
	
	public void SetPS(float a){
		if (a!=0f){
			ps.emissionRate=Rate;
			ps.maxParticles=MaxParticle;
		}
		else{
			ps.emissionRate=Rate0;
			ps.maxParticles=MaxParticle0;
		}
		
	}
}
