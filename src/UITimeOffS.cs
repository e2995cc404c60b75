/*
 * Pauses the game on enable when startOnEnbale is set, and always sets normal speed on disable.
 */
using UnityEngine;

public class UITimeOffS
    : MonoBehaviour
{
	public bool startOnEnbale;

	void OnEnable ()
	{
		if (startOnEnbale) {
			TimeOff ();
		}
	}
	void OnDisable ()
	{
		TimeOn ();
	}
	void TimeOff ()
	{
		Time.timeScale = 0;
	}
	void TimeOn ()
	{
		Time.timeScale = 1;
	}
}
