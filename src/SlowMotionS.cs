/*
 * Drops time to a fifth when an object on the chosen layer enters the trigger facing roughly the
 * trigger's forward direction and moving faster than VitesseMin. Normal time returns after about
 * Duree real seconds. S_Camera is raised with the camera position at the start and with null at
 * the end.
 */
using UnityEngine;
using System.Collections;

public class SlowMotionS : MonoBehaviour {

	public delegate void S_SlowMotion(Transform t);
	public static event S_SlowMotion S_Camera;

	public float DotPrecision =0.8f;
	public float VitesseMin =5f;
	public float Duree=3f;
	public bool ChangeCamera= true;

	public LayerMask layerslowmotion;
	public Transform CameraPosition;
	public GameObject fleche;

	void OnTriggerEnter(Collider other){

		// ne fonctionne que pour le layer indiqué
		if((layerslowmotion.value & (1 << other.gameObject.layer)) == 0) {
			return;
		}
		
		// The dot product of two unit vectors is the cosine of the angle between them, so 0.8
		// allows about 37 degrees.
		float d= Vector3.Dot(other.transform.forward , transform.forward);

		if(d> DotPrecision){

			Rigidbody rb= other.attachedRigidbody;
			if(rb!=null){
				if(rb.velocity.magnitude > VitesseMin){
					Time.timeScale = 0.2f;
					// The physics step shrinks along with time, so physics keeps its rate relative
					// to slowed time: 0.02 × 0.2 = 0.004 s.
					Time.fixedDeltaTime = 0.02F * Time.timeScale;
					if(ChangeCamera){

						if(S_Camera!= null)
							S_Camera(CameraPosition);

					}

					// je supprime la fleche
					Destroy(fleche);

					StartCoroutine("Stop");
				}
			}
		}
	}

	IEnumerator Stop(){

		float t0=Time.time;
		// Time.time advances at the scaled rate, so waiting Duree × 0.2 game seconds (0.6 for a
		// Duree of 3) takes about Duree real seconds.
		while( Time.time < t0 + Duree * Time.timeScale){
			yield return new WaitForFixedUpdate();
		}

		Time.timeScale = 1.0F;
		Time.fixedDeltaTime = 0.02F ;
		if(ChangeCamera){
			if(S_Camera!= null)
				S_Camera(null);
		}
	}
}
