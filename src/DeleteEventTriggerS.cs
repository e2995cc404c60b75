/*
 * Destroys the assigned EventTrigger component when RemoveComponent is called.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DeleteEventTriggerS : MonoBehaviour {

	public EventTrigger eventtrigger;
	public void RemoveComponent(){
		Destroy(eventtrigger);
	}
}
