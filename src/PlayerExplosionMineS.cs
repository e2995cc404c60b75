/*
 * Stops the player's vehicle and spawns an explosion at it when a mine zone is entered or a wreck
 * reports broken. A mine also sets the vehicle's wreck state to 1.
 */
using UnityEngine;

public class PlayerExplosionMineS : MonoBehaviour {

	public GameObject Explosion;
	public PlayerS player;

	void OnEnable(){
		ZoneMinesS.S_Enter+= ExplodeMine;
		WreckS.S_Broken+= ExploseBroken;
	}

	void OnDisable(){
		ZoneMinesS.S_Enter -= ExplodeMine;
		WreckS.S_Broken-= ExploseBroken;
	}
	void ExploseBroken (float t)
	{
		Explose();
	}
	void ExplodeMine(Collider c){
		Explose();

		WreckS w= player.vehicule.GetComponent<WreckS>();
		w.SetState(1);

	}
	void Explose(){
		Rigidbody rb= player.vehicule.GetComponent<Rigidbody>();
		rb.velocity = Vector3.zero;
		Instantiate(Explosion,rb.position, Quaternion.identity);
	}
}
