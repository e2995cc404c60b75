/*
 * Counts a time value down and shows it as mm:ss in a Text. It switches to a warning colour below
 * TempColor2 and raises S_Timeout at zero. SetTimer must run before StartTimer, since it sets the
 * value and shows or hides the text. Each change of the whole second invokes TimerEvent and
 * S_Timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UITimerS
    : MonoBehaviour
{
	public delegate void S_UITimerS (float t);
	public static event S_UITimerS S_Timer;
	public static event S_UITimerS S_Timeout;
	
	public float temps;

	public Color color1;
	public Color color2;

	public float TempColor2;
	public bool hurge;

	Text tex;

	public UnityEngine.Events.UnityEvent TimerEvent;
	// Use this for initialization
	void Start ()
	{
		tex = GetComponent<Text> ();
		tex.color = color1;
		tex.enabled = false;
	}
	public void SetTimer (float t)
	{
		tex.color = color1;
		hurge = false;
		// A zero or negative time hides the display.
		if (t <= 0) {
			tex.enabled = false;
		} else {
			tex.enabled = true;
		}
		temps = t; 
		settext (temps);
	}
	public void StartTimer ()
	{
		StartCoroutine ("IStart");
	}
	public void StopTimer ()
	{
		StopCoroutine ("IStart");
	}
	public float GetTimer ()
	{
		return temps;
	}
	IEnumerator IStart ()
	{
		while (temps > 0) {
			settext (temps);
			// The count drops once per fixed update.
			temps -= Time.deltaTime;
			
			// hurge is reset by SetTimer, so the warning colour switches on once per countdown.
			if (!hurge && temps < TempColor2) {
				tex.color = color2;
				hurge = true;
			}
		
			
			yield return new WaitForFixedUpdate ();
		}
		
		// Clamped, since the last subtraction usually goes below zero.
		temps = 0;
		
		if (S_Timeout != null) {
			S_Timeout (0);
		}
	}

	float s0;
	void settext (float t)
	{
		// For 125.7 s, mn is 2 and sec is 5, shown as "02:05".
		float mn = Mathf.Floor (t / 60);
		float sec = Mathf.Floor (t % 60);
		// s0 starts at 0, so a first call whose whole second is 0 raises nothing.
		if (sec != s0) {
			TimerEvent.Invoke ();
			s0 = sec;
			if (S_Timer != null) {
				S_Timer (t);
			}
		}
		string ss = string.Format ("{0:00}:{1:00}", mn, sec);
		tex.text = ss;
	}

}
