/*
 * Each time it is enabled, schedules the configured event by method name to fire after
 * NextPageAfter seconds.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutoNextPageS : MonoBehaviour {


	public UnityEvent missionsuccessedevent;
	public float NextPageAfter = 3f;

	void OnEnable(){
		Invoke( "nextpage",NextPageAfter);

	}

	void nextpage(){
		missionsuccessedevent.Invoke();
	}
}
