/*
 * Emits black smoke once the WreckS damage value passes StartSmoke, and can also fade the particle
 * alpha in across the range from StartSmoke up to 1.
 */
using UnityEngine;

public class FumeeNoireS : MonoBehaviour {

	private float a;
	[Range(0f,1f)]
	public float StartSmoke=0.5f;
	public bool ChangeAlpha=true;
	// Use this for initialization
	void Start () {
		GetComponent<ParticleSystem>().enableEmission=false;
	}
	void OnEnable () {
		WreckS.S_Wreck+=fumeenoire;
	}
	void OnDisable () {
		WreckS.S_Wreck-=fumeenoire;
	}
	
	private void fumeenoire(float f){
		ParticleSystem ps=GetComponent<ParticleSystem>();
		ps.enableEmission=false;
		if (f>StartSmoke){
			ps.enableEmission=true;
			if (ChangeAlpha){
				Color c=ps.startColor;
				// Example: with StartSmoke 0.5, an f of 0.75 gives an alpha of 0.5.
				a=Mathf.InverseLerp(StartSmoke,1f,f);
				c.a=a;
				ps.startColor=c;
			}

		} 
		
	}
}
