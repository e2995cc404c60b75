/*
 * Plays one of three scale or position effects on a RectTransform, picked by flags and timed in
 * unscaled seconds. Coroutines are started and stopped by name, so a new call can cancel the rival
 * effects. Enabling or disabling the object stops all three first.
 */
using UnityEngine;
using System.Collections;

public class UIEffectS
	: MonoBehaviour
{
	public bool startOnEnbale;
	public bool Grow = true;
	public float GrowFrom = 1;
	public float GrowTo = 0.5f;
	public float GrowTime = 5;

	public bool CheckCheck;
	public float Checktime = 2;
	public float CheckRayon = 0.2f;
	public bool SinGrow;
	public float SinGrowFactor = 1.3f;
	public float SinGrowFreq = 1;

	RectTransform rt;
	void OnEnable ()
	{
		stopcoroutine ();
		if (startOnEnbale) {
			UIEffect ();
		}
	}
	void OnDisable ()
	{
		stopcoroutine ();
	}
	void stopcoroutine ()
	{
		StopCoroutine ("IGrow");
		StopCoroutine ("ICheck");
		StopCoroutine ("ISinGrow");
	}

	public void UIEffect ()
	{
		// Only the first flag that is set counts: with Grow and SinGrow both true, only the grow
		// runs.
		if (Grow) {
			// StopCoroutine with a string stops only coroutines that were started with that
			// string, which is why names are used throughout.
			StopCoroutine ("ISinGrow");
			StopCoroutine ("IGrow");
			StartCoroutine ("IGrow");
		} else if (CheckCheck) {
			StopCoroutine ("ISinGrow");
			StopCoroutine ("ICheck");
			StartCoroutine ("ICheck");
		} else if (SinGrow) {
			StopCoroutine ("IGrow");
			StopCoroutine ("ICheck");
			StartCoroutine ("ISinGrow");
		}
		
	
	}

	IEnumerator IGrow ()
	{
		rt = GetComponent<RectTransform> ();
		Vector3 from = new Vector3 (GrowFrom, GrowFrom, 1);
		Vector3 to = new Vector3 (GrowTo, GrowTo, 1);
		rt.localScale = from; 
		float t0 = Time.unscaledTime;
		while (Time.unscaledTime < t0 + GrowTime) {
			float t = Mathf.InverseLerp (0, GrowTime, Time.unscaledTime - t0);
			// Slerp blends the two vectors along an arc, so the scale does not follow a straight
			// line between them.
			rt.localScale = Vector3.Slerp (from, to, t);
			yield return null;
		}
		rt.localScale = to;
	}
	IEnumerator ISinGrow ()
	{
		rt = GetComponent<RectTransform> ();
		// The scale at the start is the centre of the swing, and the loop runs until it is
		// stopped.
		Vector3 basescale = rt.localScale;
		while (true) {
			// The offset swings between -SinGrowFactor and +SinGrowFactor.
			float t = SinGrowFactor * Mathf.Sin (Time.unscaledTime * SinGrowFreq);
			rt.localScale = basescale + new Vector3 (t, t, 1);
			yield return null;
		}
	}
	IEnumerator ICheck ()
	{
		rt = GetComponent<RectTransform> ();
		Vector3 pos = rt.position;
		float tt = Time.unscaledTime;
		while (tt + Checktime > Time.unscaledTime) {
			rt.position = pos + Random.onUnitSphere * CheckRayon;
			yield return null;
		}
		// Restores the position saved at the start.
		rt.position = pos;
	}
}
