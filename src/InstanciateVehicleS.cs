using UnityEngine;

public class InstanciateVehicleS : MonoBehaviour {

	public PlayerS player;
	public Vector3 delta;
	public Transform prefab;

	public void Instanciate(){

		// The x component of delta is never used; the spawn is offset only along forward and up.
		Instantiate(prefab,player.vehicule.position + player.vehicule.forward*delta.z +player.vehicule.up*delta.y, player.vehicule.rotation);

	}
}
