/*
 * Adds no behaviour, since Start and Update have empty bodies.
 */
using UnityEngine;

public class DisableBlueArrowSTuto : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
