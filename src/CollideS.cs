/*
 * Relays each contact of a new collision through a static event, one call per contact point, and
 * keeps a flag showing whether a collision is in progress.
 */
using UnityEngine;

public class CollideS : MonoBehaviour {

	public bool BCollision;
	public int l;

	public delegate void S_SCollide(Collider c,Collision col);
	public static event S_SCollide S_Collide;
	
	void OnCollisionEnter(Collision col){
		l=col.contacts.Length;
		for(int i=0;i<l;i++){
			Collider c=col.contacts[i].thisCollider;
			if (S_Collide!=null) S_Collide(c,col);
			
		}
		BCollision=true;
	}
	void OnCollisionExit(Collision col){
		// Any exit clears the flag, even while other contacts remain.
		BCollision=false;
	}
	
	void OnCollisionStay(Collision col){
	}
}
