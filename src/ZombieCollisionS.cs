using UnityEngine;

/// <summary>
/// The first hit by a collider on layercollision kills the zombie once and stops its Animator.
/// </summary>
public class ZombieCollisionS : MonoBehaviour {

	public delegate void S_SDead(Transform t,string s);
	public static event S_SDead S_Dead;

	public LayerMask layercollision;
	private bool dead;

	void OnCollisionEnter(Collision c){
		if (dead) return;

		// ne fonctionne que pour le layer indiqué
		if((layercollision.value & (1 << c.collider.gameObject.layer)) == 0) {
			return;
		}

		dead=true;
		if (S_Dead!=null) S_Dead(transform,"Zombie");
		GetComponent<Animator>().enabled=false;
	}
}
