/*
 * Turns button flags and the accelerometer event into driving input and writes it every frame to
 * the current vehicle's drive, brake and handbrake components. The button handlers only set flags,
 * which Update converts into values. SetNewVehicule caches those components and runs in Start for
 * the first vehicle.
 */
using UnityEngine;


public class PlayerS : MonoBehaviour {
	public Transform vehicule;
	public vehiculeS vehicules;
	public FreinS freins;
	public FreinAMainS freinamains;

	[Header("Input player")]

	public bool SmoothAxis = true;
	public bool Avant;
	public bool Arriere;
	public bool Frein;
	public bool Freinamain;
	public float Angle=30f;

	/// <summary>
	/// Last values written to the vehicle: h is the steering angle from the accelerometer, v is -1,
	/// 0 or 1, and f and fam are 0 or 1.
	/// </summary>
	public float h,v,f,fam;
	public bool oph=false;
	public float accelerometre;
	public bool InputEnabled =true;

	public delegate void S_STimer (float t);
	public static event S_STimer S_Timer;

	void Start () {
		SetNewVehicule(vehicule);
	}

	void OnEnable(){
		AccelerometreS.S_Accelerometer+=accelerometer;
	}
	
	void OnDisable(){
		AccelerometreS.S_Accelerometer-=accelerometer;
	}

	void Update () {
		// pendant l'exemple de tuto je coupe les inputs
		h=0;
		v=0;
		// While input is disabled, steering and throttle stay at 0 and the brake and handbrake are
		// held at 1.
		f=1;
		fam=1;

		if(InputEnabled){
			h=GetAngleRoue();
			v=GetAvanceRecule();
			f=GetFrein();
			fam=GetFreinAMain();
		}

		// on sauvegarde les valeurs
		vehicules.h=h;
		vehicules.v=v;
		freins.frein=f;
		freinamains.freinamain=fam;
	}

	public void ResetInput(){
		Avant=false;
		Arriere=false;
		Frein=false;
		Freinamain=false;
	}


	float GetAngleRoue(){
		return accelerometre;
	}
	
	float GetAvanceRecule(){
		float _v=0;
		if(Avant)_v=1;
		// Arriere is checked last, so when both buttons are held the result is -1.
		if(Arriere)_v=-1;
		
		return _v;
	}
	
	float GetFrein(){
		float _f=0;
		if(Frein)_f=1;
		
		return _f;
	}
	
	float GetFreinAMain(){
		float _f=0;
		if(Freinamain)_f=1;
		return _f;
	}
	public void SetPhares(bool b){
		vehicule.GetComponent<PhareOnOffS>().OnOff(b);
	}
	public void  BAvant(bool b){
		Avant=b;
	}
	
	public void BArriere(bool b){
		Arriere=b;
	}
	
	// angle du player
	void accelerometer(float a){
		accelerometre=a;
	}
	
	public void BSmoothAxis(bool b){
		SmoothAxis=b;
	}
	
	public void BFrein(bool b){
		Frein=b;
	}
	
	public void BFreinAMain(bool b){
		Freinamain=b;
	}

	public void SetNewVehicule(Transform v){
		vehicule =v;
		vehicules = vehicule.GetComponent<vehiculeS>();
		freins= vehicule.GetComponent<FreinS>();
		freinamains = vehicule.GetComponent<FreinAMainS>();

	}


}
