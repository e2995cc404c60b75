/*
 * Shows a failure panel two seconds after WreckS.S_Broken fires, then pauses the game. Restart
 * unpauses the game and reloads the current scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIFailS
    : MonoBehaviour
{
	public Transform failt;
	
	void OnEnable ()
	{
		failt.gameObject.SetActive (false);
		WreckS.S_Broken += fail;
	}
	void OnDisable ()
	{
		WreckS.S_Broken -= fail;
	}
	public void fail (float o)
	{
		StartCoroutine (ifail ());
	}
	IEnumerator ifail ()
	{
		// WaitForSeconds counts scaled time, so this delay only runs out while timeScale is above
		// zero.
		yield return new WaitForSeconds (2);
		failt.gameObject.SetActive (true);
		Time.timeScale = 0;
	}
	public void restart ()
	{
		// timeScale is global and carries over into the reloaded scene, so it is reset first.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
}
