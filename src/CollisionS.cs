/*
 * Broadcasts the first contact point of each new collision through a static event; collisions with
 * no contacts are skipped.
 */
using UnityEngine;

public class CollisionS : MonoBehaviour {

	public delegate void S_SCollision(Vector3 p);
	public static event S_SCollision S_Collision;
	
	void OnCollisionEnter(Collision col){
		if (col.contacts.Length!=0){
			if (S_Collision != null) S_Collision(col.contacts[0].point);
			
		}

	}
}
