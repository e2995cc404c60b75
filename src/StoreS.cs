using UnityEngine;

/// <summary>
/// Raises S_Store once a vehicle in the layer is nearly stopped inside, and again with false when
/// it leaves.
/// </summary>
public class StoreS : MonoBehaviour {

	public delegate void S_StoreS(StoreS store,bool b);
	public static event S_StoreS S_Store;

	public LayerMask layerstore;
	public bool store=false;
	public bool storeclosed=false;
	public bool tutoriel=false;
	public PorteStoreS porte;
	public GameObject flechestore;

	public float  vitesse=0.1f;
	public int missionvaccin =1;
	public float missiontime=120f;
	public int zombieprice=10;

	public int vaccinprice=10;
	public int timeprice=10;

	private Rigidbody rb;
	void OnTriggerEnter(Collider other){
		// ne fonctionne que pour le layer indiqué
		if((layerstore.value & (1 << other.gameObject.layer)) == 0) {
			return;
		}

		 // Stored on enter so Stay can test its speed; it stays null until a matching collider
		 // enters.
		 rb = other.GetComponent<Rigidbody>();

		
	}
	
	void OnTriggerStay(Collider other){
		if(rb==null){
			return;
		}

		// si j'ai déjà acheté rien n'arrive
		if(store) return;

		// ne fonctionne que pour le layer indiqué
		if((layerstore.value & (1 << other.gameObject.layer)) == 0) {
			return;
		}
		
		if(rb.velocity.magnitude > vitesse) return;

		// j'ai acheté !!!
		store=true;
		
		
		print("j'envoie l'event enter....");
		
		if(S_Store!=null){
			S_Store(this,true);
		}

		Destroy(flechestore);
		
		// The object is deactivated right after buying, so the exit branch below can only run if
		// it is reactivated inside the trigger.
		transform.gameObject.SetActive(false);
	}
	
	void OnTriggerExit(Collider other){
		
		if(store==false) return;

		// ne fonctionne que pour le layer indiqué
		if((layerstore.value & (1 << other.gameObject.layer)) == 0) {
			return;
		}

		store=false;
		
		
		
		print("j'envoie l'event exit....");
		
		if(S_Store!=null){
			S_Store(this,false);
		}
		
	}
	
}
