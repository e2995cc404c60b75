/*
 * Fades an Image's alpha between AlphaFrom and AlphaTo over Clignottetime unscaled seconds, so it
 * keeps running while the game is paused. It fades once, or back and forth without end when loop
 * is set. Stop also runs on disable and puts back the alpha read in Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class UIClignotteS
    : MonoBehaviour
{
	public bool startOnEnbale;
	public float AlphaFrom;
	public float AlphaTo = 1;
	public float Clignottetime = 2;
	public bool loop;


	float a0;

	void OnEnable ()
	{
		if (startOnEnbale) {
			UIEffect ();
		}
	}
	void OnDisable ()
	{
		Stop ();
	}
	void Awake ()
	{
		Image i = GetComponent<Image> ();
		a0 = i.color.a;
	}
	public void UIEffect ()
	{
		StartCoroutine (IClignotte ());
	}
	public void Stop ()
	{
		StopAllCoroutines ();
		Image i = GetComponent<Image> ();
		Color c = i.color;
		c.a = a0;
		i.color = c;
	}
	IEnumerator IClignotte ()
	{
		if (loop) {
			// Each pass of the loop is one fade up and one fade down, so a full blink takes twice
			// Clignottetime.
			while (true) {
				yield return StartCoroutine (IClignotteOnce (AlphaFrom, AlphaTo));
				yield return StartCoroutine (IClignotteOnce (AlphaTo, AlphaFrom));
			}
		} else {
			yield return StartCoroutine (IClignotteOnce (AlphaFrom, AlphaTo));
		}
		yield return null;
	}
	IEnumerator IClignotteOnce (float afrom, float ato)
	{
		Image i = GetComponent<Image> ();
		Color c = i.color;
		float tt = Time.unscaledTime;
		float t0 = Time.unscaledTime;
		while (tt + Clignottetime > Time.unscaledTime) {
			
			// Progress runs from 0 to 1: with Clignottetime 2, one second in gives t 0.5 and an
			// alpha halfway between afrom and ato.
			float t = Mathf.InverseLerp (0, Clignottetime, Time.unscaledTime - t0);
			float a = Mathf.Lerp (afrom, ato, t);
			c.a = a;
			i.color = c;
			yield return null;
		}
		// Snaps to the target, since the last frame may stop short of t 1.
		c.a = ato;
		i.color = c;
	}
}
