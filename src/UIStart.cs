using UnityEngine;

/// <summary>
/// Start line: a collider on layerstart crossing it starts the run.
/// </summary>
public class UIStart : MonoBehaviour {

	public delegate void S_SStart(Collider c);
	public static event S_SStart S_Start;

	public LayerMask layerstart;

	void OnTriggerEnter(Collider other){
		// ne fonctionne que pour le layer indiqué
		if((layerstart.value & (1 << other.gameObject.layer)) == 0) {
			return;
		}
		if (S_Start!=null) S_Start(other);
	}
}
