/*
 * Invokes the configured UnityEvent each time the trade center reports a mission success while
 * this component is enabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutoMissionSuccessS : MonoBehaviour {


	public UnityEvent missionsuccessedevent;



	void OnEnable(){
		UITradeCenterS.S_MissionSuccess += nextpage;
	}
	
	void OnDisable(){
		UITradeCenterS.S_MissionSuccess -= nextpage;
	}
	
	void nextpage(){
		missionsuccessedevent.Invoke();
	}
}
