/*
 * Opens a hinged door by setting its joint motor's target velocity. It then disables a linked
 * collider and makes the body non-kinematic so physics can swing it.
 */
using UnityEngine;

public class PorteStoreS : MonoBehaviour {

	public float velocity=-30;
	public GameObject collidermine;

	void OnEnable(){

	}
	
	void OnDisable(){

	}

	public void OpenDoor(){
		HingeJoint h= GetComponent<HingeJoint>();
		// JointMotor is a struct, so it is changed on a copy and then assigned back to the hinge.
		JointMotor j=h.motor;
		j.targetVelocity=velocity;
		h.motor=j;

		Rigidbody rb= GetComponent<Rigidbody>();

		collidermine.SetActive(false);
		rb.isKinematic=false;

	}
}
