/*
 * Hides a timeout panel on enable. When UITimerS.S_Timeout fires, it shows the panel and pauses
 * the game. Restart unpauses the game and reloads the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UITimeoutS
    : MonoBehaviour
{
	public Transform timeoutt;
	
	void OnEnable ()
	{
		timeoutt.gameObject.SetActive (false);
		UITimerS.S_Timeout += timeout;
	}
	void OnDisable ()
	{
		UITimerS.S_Timeout -= timeout;
	}
	public void timeout (float o)
	{
		StartCoroutine (itimeout ());
	}
	IEnumerator itimeout ()
	{
		timeoutt.gameObject.SetActive (true);
		Time.timeScale = 0;
		yield return null;
	}
	public void restart ()
	{
		// Reset before loading, since timeScale carries over across scene loads.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
}
