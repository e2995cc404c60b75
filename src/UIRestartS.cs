/*
 * Pauses the game while shown and unpauses it when hidden. Restart reloads the current scene, and
 * cancel keeps the game paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRestartS
    : MonoBehaviour
{
	void OnEnable ()
	{
		Time.timeScale = 0;
	}
	void OnDisable ()
	{
		Time.timeScale = 1;
	}
	public void restart ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void cancel ()
	{
		Time.timeScale = 0;
	}
}
