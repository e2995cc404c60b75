using UnityEngine;

public class ChangeColliderS : MonoBehaviour {

	public Rigidbody rb;
	private MeshCollider c_low;
	private SphereCollider c_high;
	public float vel_limit=8f;
	
	// Use this for initialization
	void Start () {
		c_low=GetComponent<MeshCollider>();
		c_high=GetComponent<SphereCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		if (rb.velocity.magnitude>vel_limit){
			c_high.enabled=true;
			c_low.enabled=false;
		}
		else{
			c_high.enabled=false;
			c_low.enabled=true;
		}  
	}
}
