/*
 * Spawns copies of a prefab at a fixed height near a reference position. It first waits an
 * optional delay, then waits until a watched rigidbody moves slower than a threshold. Generate can
 * be called directly, or it runs from a trigger limited to one layer. Each copy is parented to
 * this object's parent, or to its grandparent when InstantiateInParent is set.
 */
using UnityEngine;
using System.Collections;

public class GenerateObjectS : MonoBehaviour {

	public Transform prefab;
	public float YPosition;
	public float Wait=3f;
	public Transform ObjectPosition;
	public Rigidbody speedrigisbody;
	public float WaitForSpeedBelow=0.5f;
	public float Rayon= 2f;
	public int NumberOfObject= 1;
	public bool InstantiateInParent=true;

	[Header("TRIGGER")]
	public bool UseTrigger=false;
	public LayerMask  layercollision;

	private Transform t;
	private Rigidbody rb;

	private float speed2;


	void Start () {

		// The threshold is squared so the loop can compare it with sqrMagnitude; for example, 0.5
		// becomes 0.25.
		speed2= WaitForSpeedBelow * WaitForSpeedBelow;
	}


	public void Generate(){
		StartCoroutine(CGenerate());
	}

	IEnumerator CGenerate(){

		if(Wait>0){
			yield return new WaitForSeconds(Wait);
		}

		if(speedrigisbody!=null){
			while(speedrigisbody.velocity.sqrMagnitude>speed2){
				yield return new WaitForFixedUpdate();
			}
		}

		Vector3 pos=ObjectPosition.position;
		pos.y=YPosition;

		for (int k = 0; k < NumberOfObject; k++) {
			if(Rayon>0){
				// Offsets add up across iterations, so each copy moves up to Rayon further from
				// the previous one on x and z.
				pos.x+=Random.value* Rayon;
				pos.z+= Random.value * Rayon;
			}
			
			t= Instantiate(prefab,pos,Quaternion.identity ) as Transform;
			t.SetParent(transform.parent);
			if(InstantiateInParent){
				t.SetParent(transform.parent.parent);
			}
		}

		yield return null;
	}

	void OnTriggerEnter(Collider other){

		if(UseTrigger==false) return;


		// ne fonctionne que pour le layer indiqué
		if((layercollision.value & (1 << other.gameObject.layer)) == 0) {
			return;
		}

		Generate();
	}

}
