using UnityEngine;

public class InstanciateVehicleS : MonoBehaviour {

	public PlayerS player;
	public Vector3 delta;
	public Transform prefab;

	public void Instanciate(){

		// delta is in the vehicle's own axes: x to its right, y up and z forward.
		Instantiate(prefab,player.vehicule.position + player.vehicule.right*delta.x + player.vehicule.forward*delta.z +player.vehicule.up*delta.y, player.vehicule.rotation);

	}
}
