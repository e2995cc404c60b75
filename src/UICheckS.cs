/*
 * Shakes a UI element by moving its world position to a new random spot each frame for Checktime
 * unscaled seconds, once or over and over, then puts it back. Stop also runs on disable; it halts
 * the shaking and restores the last saved position.
 */
using UnityEngine;
using System.Collections;

public class UICheckS
    : MonoBehaviour
{
	public bool startOnEnbale;
	public float Checktime = 2;
	public float CheckRayon = 0.2f;
	public bool loop;

	RectTransform rt;

	Vector3 pos0;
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
		pos0 = GetComponent<RectTransform> ().position;
	}
	public void UIEffect ()
	{
		StartCoroutine (ICheck ());
	}
	public void Stop ()
	{
		StopAllCoroutines ();
		rt = GetComponent<RectTransform> ();
		rt.position = pos0;
	}
	IEnumerator ICheck ()
	{
		if (loop) {
			while (true) {
				yield return StartCoroutine (ICheckOnce ());
			}
		} else {
			yield return StartCoroutine (ICheckOnce ());
		}
		yield return null;
	}
	IEnumerator ICheckOnce ()
	{
		rt = GetComponent<RectTransform> ();
		// Saved again on every pass, so Stop restores the position taken at the start of the
		// latest shake rather than the one read in Awake.
		pos0 = rt.position;
		float tt = Time.unscaledTime;
		while (tt + Checktime > Time.unscaledTime) {
			// Each frame lands at a random point CheckRayon away, in any direction including
			// depth.
			rt.position = pos0 + Random.onUnitSphere * CheckRayon;
			yield return null;
		}
		rt.position = pos0;
	}

}
