/*
 * Invokes the configured UnityEvent each time a vaccine mission is accepted, ignoring the mission
 * count it receives.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutoMissionAcceptedS : MonoBehaviour {

	public UnityEvent missionacceptedevent;


	void OnEnable(){
		UITradeCenterS.S_VaccinMission += nextpage;
	}
	void OnDisable(){
		UITradeCenterS.S_VaccinMission -= nextpage;
	}

	void nextpage(int b){
		missionacceptedevent.Invoke();
	}
}
