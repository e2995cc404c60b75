/*
 * Scales a UI element evenly in x and y from GrowFrom to GrowTo over GrowTime unscaled seconds,
 * once or looping. When looping it can also grow back. Awake stores the original scale, and Stop,
 * which also runs on disable, restores it.
 */
using UnityEngine;
using System.Collections;

public class UIGrowS
    : MonoBehaviour
{
	public bool startOnEnbale;
	public float GrowFrom = 1;
	public float GrowTo = 0.5f;
	public float GrowTime = 5;
	public bool backward = true;
	public bool loop;

	RectTransform rt;
	Vector3 scale0;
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
		scale0 = GetComponent<RectTransform> ().localScale;
	}
	public void UIEffect ()
	{
		StartCoroutine (IGrow ());
	}
	public void Stop ()
	{
		StopAllCoroutines ();
		GetComponent<RectTransform> ().localScale = scale0;
	}
	/// <summary>
	/// Without loop, backward has no effect and the element stays at GrowTo when it finishes.
	/// </summary>
	IEnumerator IGrow ()
	{
		if (loop) {
			while (true) {
				yield return StartCoroutine (IGrowFromTo (GrowFrom, GrowTo));
				if (backward) {
					yield return StartCoroutine (IGrowFromTo (GrowTo, GrowFrom));
				}
			}
		} else {
			yield return StartCoroutine (IGrowFromTo (GrowFrom, GrowTo));
		}
		yield return null;
	}
	IEnumerator IGrowFromTo (float from, float to)
	{
		rt = GetComponent<RectTransform> ();
		Vector3 vfrom = new Vector3 (from, from, 1);
		Vector3 vto = new Vector3 (to, to, 1);
		// Each leg starts from its set start scale, not from the current scale.
		rt.localScale = vfrom; 
		float t0 = Time.unscaledTime;
		// With GrowTime 0 this loop is skipped and the scale jumps straight to the target.
		while (Time.unscaledTime < t0 + GrowTime) {
			float t = Mathf.InverseLerp (0, GrowTime, Time.unscaledTime - t0);
			rt.localScale = Vector3.Slerp (vfrom, vto, t);
			yield return null;
		}
		rt.localScale = vto;
	}
	void ResetValue ()
	{
		rt = GetComponent<RectTransform> ();
		// Sets the scale straight to the end value.
		rt.localScale = new Vector3 (GrowTo, GrowTo, 1);
	}
}
