using UnityEngine;

/// <summary>
/// Finish line: a collider on layerarrivee crossing it ends the run.
/// </summary>
public class UIArrivee : MonoBehaviour {

	public delegate void S_SStop(Collider c);
	public static event S_SStop S_Stop;

	public LayerMask layerarrivee;

	void OnTriggerEnter(Collider other){
		// ne fonctionne que pour le layer indiqué
		if((layerarrivee.value & (1 << other.gameObject.layer)) == 0) {
			return;
		}
		if (S_Stop!=null) S_Stop(other);
	}
}
