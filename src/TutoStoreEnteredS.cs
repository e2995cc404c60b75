/*
 * Passes the static StoreS.S_Store event on to an inspector UnityEvent while the object is
 * enabled, ignoring the event's arguments.
 */
using UnityEngine;

public class TutoStoreEnteredS
    : MonoBehaviour
{
	public UnityEngine.Events.UnityEvent storeenteredevent;
	void OnEnable ()
	{
		StoreS.S_Store += nextpage;
	}
	void OnDisable ()
	{
		StoreS.S_Store -= nextpage;
	}
	void nextpage (StoreS store, bool b)
	{
		storeenteredevent.Invoke ();
	}
}
