/*
 * Slides a UI element's anchored position by MoveDelta over MoveTime unscaled seconds, once or
 * looping. When looping it can also slide back. Stop also runs on disable and puts the element
 * back at the position read in Awake.
 */
using UnityEngine;
using System.Collections;

public class UIMoveS
    : MonoBehaviour
{
	public bool startOnEnbale;
	public Vector2 MoveDelta;
	public float MoveTime = 5;
	public bool backward = true;
	public bool loop;

	Vector2 pos0;
	RectTransform rt;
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
		pos0 = GetComponent<RectTransform> ().anchoredPosition;
	}
	public void UIEffect ()
	{
		StartCoroutine (IMove ());
	}
	public void Stop ()
	{
		StopAllCoroutines ();
		GetComponent<RectTransform> ().anchoredPosition = pos0;
	}
	IEnumerator IMove ()
	{
		rt = GetComponent<RectTransform> ();
		// This local hides the field, so each run moves relative to where the element is when the
		// run starts.
		Vector2 pos0 = rt.anchoredPosition;
		Vector2 delta;
		delta.x = MoveDelta.x;
		delta.y = MoveDelta.y;
		if (loop) {
			while (true) {
				yield return StartCoroutine (IMoveFromTo (pos0, pos0 + delta));
				if (backward) {
					yield return StartCoroutine (IMoveFromTo (pos0 + delta, pos0));
				}
			}
		} else {
			yield return StartCoroutine (IMoveFromTo (pos0, pos0 + delta));
			// A single move ends by jumping back to the starting position.
			rt.anchoredPosition = pos0;
		}
		yield return null;
	}
	IEnumerator IMoveFromTo (Vector2 vfrom, Vector2 vto)
	{
		float t0 = Time.unscaledTime;
		while (Time.unscaledTime < t0 + MoveTime) {
			// t rises evenly from 0 to 1: MoveDelta (100, 0) with MoveTime 5 gives an x offset of
			// 40 after 2 s.
			float t = Mathf.InverseLerp (0, MoveTime, Time.unscaledTime - t0);
			rt.anchoredPosition = Vector2.Lerp (vfrom, vto, t);
			yield return null;
		}
		rt.anchoredPosition = vto;
		yield return null;
	}
}
