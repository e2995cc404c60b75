using UnityEngine;

/// <summary>
/// Drives the car each physics step: the front wheels turn by h degrees about the car's up axis,
/// the driven wheels get a torque of v x ForceMax about their axle, and every wheel's spin is
/// capped at MaxAngularVelocity.
/// </summary>
public class vehiculeS : MonoBehaviour {

	public Rigidbody ravg;
	public Rigidbody ravd;
	public Rigidbody rarg;
	public Rigidbody rard;

	public float h;
	public float v;
	public float ForceMax=10f;
	public bool TractionAvant;
	public bool TractionArriere=true;
	public float MaxAngularVelocity=20f;

	public delegate void S_SAvance(float a);
	public static event S_SAvance S_Avance;

	void FixedUpdate(){
		Quaternion q=transform.rotation*Quaternion.Euler(0f,h,0f);
		ravg.transform.rotation=q;
		ravd.transform.rotation=q;

		foreach(Rigidbody r in Roues()){
			r.GetComponent<angularvelocityS>().Set(MaxAngularVelocity);
		}
		if (TractionAvant){
			Pousse(ravg);
			Pousse(ravd);
		}
		if (TractionArriere){
			Pousse(rarg);
			Pousse(rard);
		}
		if (S_Avance!=null) S_Avance(v);
	}

	void Pousse(Rigidbody r){
		r.AddTorque(r.transform.right*v*ForceMax);
	}

	Rigidbody[] Roues(){
		return new Rigidbody[]{ravg,ravd,rarg,rard};
	}

	public void SetMasse(float f){
		GetComponent<Rigidbody>().mass=f;
	}

	public void SetMasseRoues(float f){
		foreach(Rigidbody r in Roues()){
			r.mass=f;
		}
	}
}
