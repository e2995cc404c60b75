/*
 * Invokes an inspector-set UnityEvent each time the object is enabled.
 */
using UnityEngine;

public class UIEventOnEnableS
    : MonoBehaviour
{
	public UnityEngine.Events.UnityEvent onenable;
	void OnEnable ()
	{
		onenable.Invoke ();
	}
}
