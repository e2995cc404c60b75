/*
 * Counts a Text upward from incrementfrom to incrementto, one number every incrementtime unscaled
 * seconds. Each number gets the addstring suffix and an optional sound. The done flag marks when
 * the count ends. Stop shows the final number at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIIncrementS
    : MonoBehaviour
{
	public bool startOnEnbale;
	public int incrementfrom;
	public int incrementto = 10;
	private int value;
	
	public float incrementtime = 0.2f;
	public bool done;
	Text text;
	public AudioClip sound;
	public AudioSource audiosource;
	public string addstring;
	void OnEnable ()
	{
		if (startOnEnbale) {
			UIIncrement ();
		}
	}
	void OnDisable ()
	{
		Stop ();
	}

	public void UIIncrement ()
	{
		StartCoroutine ("IIncrement");
	}
	public void Stop ()
	{
		StopCoroutine ("IIncrement");
		GetComponent<Text> ().text = incrementto.ToString ();
	}
	/// <summary>
	/// Public so that another component can run it as its own coroutine and wait for it to finish.
	/// </summary>
	public IEnumerator IIncrement ()
	{
		text = GetComponent<Text> ();
		value = incrementfrom;
		done = false;
		// The range includes both ends: 0 to 10 at 0.2 s per step shows 11 numbers over about 2.2
		// s.
		while (value <= incrementto) {
			float t0 = Time.unscaledTime;
			while (Time.unscaledTime < t0 + incrementtime) {
				yield return null;
			}
			text.text = value.ToString () + addstring;
			value ++;
			if (audiosource != null) {
				audiosource.PlayOneShot (sound);
			}
		}
		done = true;
	}
}
