using UnityEngine;

public class ConducteurS : MonoBehaviour {
	
	public Transform PrefabConducteur;
	
	public Transform Instantiated;
	
	public Vector3 PositionInCar;
	public Vector3 RotationInCar;
	
	// Use this for initialization
	void Start () {
		if (Instantiated==null) InstantiateNewConducteur();
	}
	/// <summary>
	/// Replaces any existing driver, so there is never more than one child instance.
	/// </summary>
	public void InstantiateNewConducteur(){		//instantiate a new conducteur and delete the last one
		if (Instantiated!=null){
			Destroy(Instantiated.gameObject);
		}
		Instantiated=(Transform)Instantiate(PrefabConducteur);
		
		Instantiated.parent=transform;
		Instantiated.localPosition=PositionInCar;
	    Instantiated.localRotation=Quaternion.Euler(RotationInCar);
	
	}
}
