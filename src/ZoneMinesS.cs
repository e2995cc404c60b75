using UnityEngine;

/// <summary>
/// Mine zone: a collider on layermines entering the trigger sets the mines off.
/// </summary>
public class ZoneMinesS : MonoBehaviour {

	public delegate void S_SEnter(Collider c);
	public static event S_SEnter S_Enter;

	public LayerMask layermines;

	void OnTriggerEnter(Collider other){
		// ne fonctionne que pour le layer indiqué
		if((layermines.value & (1 << other.gameObject.layer)) == 0) {
			return;
		}
		if (S_Enter!=null) S_Enter(other);
	}
}
