/*
 * Displays the body's speed in km/h, rounded to a whole number, each physics step: 10 m/s shows as
 * 36Km/h.
 */
using UnityEngine;

using UnityEngine.UI;

public class speedS : MonoBehaviour {


	private Text  t;
	public Rigidbody rb;
	// Use this for initialization
	void Start () {
		t=GetComponent<Text>();
	}
	
	void FixedUpdate () {
		string s=string.Format("{0:F0}",rb.velocity.magnitude*3.6);
		t.text=s+"Km/h";
	}
}
