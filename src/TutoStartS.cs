/*
 * Activates the first tutorial page when the destroy-on-collision event reports the Tuto key and
 * ignores every other key.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutoStartS : MonoBehaviour {

	public string stringevent;
	public Transform page1;

	void OnEnable(){
		DestroyOnCollisionS.S_Destroy += starttuto;
	}

	void OnDisable(){
		DestroyOnCollisionS.S_Destroy -= starttuto;
	}

	void starttuto(Transform t,string s){
		if(s =="Tuto"){

			page1.gameObject.SetActive(true);

		}
	}
}
