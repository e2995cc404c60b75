/*
 * Shows or hides its own GameObject from a boolean, such as a toggle's value.
 */
using UnityEngine;

public class OnOffS : MonoBehaviour {
	
	public void  OnOff(bool b){
		transform.gameObject.SetActive(b);
	}
}
