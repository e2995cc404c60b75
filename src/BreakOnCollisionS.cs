/*
 * Breaks a piece loose when a hit on its own collider is hard enough. It listens to the shared
 * CollideS contact event, reuses or adds a Rigidbody with RbMass, and schedules the object's
 * destruction.
 */
using UnityEngine;

public class BreakOnCollisionS : MonoBehaviour {

	public float CollisionVelMax;
	public bool CreateRigidbody;
	public float RbMass=1f;
	public float DestroyTime=5f;
	
	private Rigidbody rb;
	private Collider c;

	public float RelitiveVel;
	
	// Use this for initialization
	void Start () {
		c=GetComponent<Collider>();
	}
	
	void OnEnable(){
		CollideS.S_Collide+=OnCollide;
	}
	
	void OnDisable(){
		CollideS.S_Collide-=OnCollide;
	}
	
	void OnCollide(Collider c0,Collision col){	
		// CollideS raises the event for every collider, so only contacts whose thisCollider is
		// this object's collider count.
		if (c==c0){
			RelitiveVel=col.relativeVelocity.magnitude;	
			if (RelitiveVel>CollisionVelMax){
				// Unsubscribing before breaking makes the break happen once; later hits are
				// ignored.
				CollideS.S_Collide-=OnCollide;
				
				rb=GetComponent<Rigidbody>();
				if (rb==null){
					rb=gameObject.AddComponent<Rigidbody>();
				}
				rb.mass=RbMass;

				// A DestroyTime of -1 keeps the broken piece in the scene.
				if (DestroyTime!=-1f) Destroy(gameObject,DestroyTime);
			}

		}
	}
}
