/*
 * Shows the vaccine image only while the player holds vaccines, rechecking at start and whenever
 * PlayerZombieGameS signals a TrousseVaccin refresh.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class UIVaccinMissionS : MonoBehaviour {

	public PlayerZombieGameS player;
	public GameObject imagevaccin;
	public UnityEvent MyEvent;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(ienabledisable());
	}
	
	void OnEnable(){
		PlayerZombieGameS.S_RefreshUI+=enabledisable;
	}
	
	void OnDisable(){
		PlayerZombieGameS.S_RefreshUI-=enabledisable;
	}
	
	void enabledisable(string s){
		if (s=="TrousseVaccin") StartCoroutine(ienabledisable());
	}
	
	IEnumerator ienabledisable(){
		MyEvent.Invoke();
		// The count is read one frame after MyEvent fires, so changes made later in the triggering
		// frame are seen.
		yield return null;
		if (player.vaccins!=0){
			imagevaccin.SetActive(true);
		}
		else{
			imagevaccin.SetActive(false);
		}
	} 
}
