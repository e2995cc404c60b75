/*
 * Turns a UI element about z from RotateFrom to RotateTo degrees over RotateTime unscaled seconds,
 * once or looping. When looping it can also turn back. Stop also runs on disable and restores the
 * rotation read in Awake.
 */
using UnityEngine;
using System.Collections;

public class UIRotateS
    : MonoBehaviour
{
	public bool startOnEnbale;
	public float RotateFrom;
	public float RotateTo = 0;
	public float RotateTime = 5;
	public bool backward = true;
	public bool loop;
	Quaternion rot0;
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
		rot0 = GetComponent<RectTransform> ().localRotation;
	}
	public void UIEffect ()
	{
		StartCoroutine (IRotate ());
	}
	public void Stop ()
	{
		StopAllCoroutines ();
		GetComponent<RectTransform> ().localRotation = rot0;
	}
	IEnumerator IRotate ()
	{
		Quaternion rfrom = Quaternion.identity;
		Quaternion rto = Quaternion.identity;
		rt = GetComponent<RectTransform> ();
		// The current x and y angles are kept; only z takes the set angles.
		Vector3 rvfrom = rt.localRotation.eulerAngles;
		Vector3 rvto = rt.localRotation.eulerAngles;
		rvfrom.z = RotateFrom;
		rvto.z = RotateTo;
		rfrom.eulerAngles = rvfrom;
		rto.eulerAngles = rvto;

		if (loop) {
			while (true) {
				// Quaternion.Lerp takes the shorter way round, so 0 to 270 turns 90 degrees in the
				// opposite direction.
				yield return StartCoroutine (IRotateFromTo (rfrom, rto));
				if (backward) {
					yield return StartCoroutine (IRotateFromTo (rto, rfrom));
				}
			}
		} else {
			// Without loop, the element stays at RotateTo.
			yield return StartCoroutine (IRotateFromTo (rfrom, rto));
		}
		yield return null;
	}
	IEnumerator IRotateFromTo (Quaternion vfrom, Quaternion vto)
	{
		float t0 = Time.unscaledTime;
		while (Time.unscaledTime < t0 + RotateTime) {
			float t = Mathf.InverseLerp (0, RotateTime, Time.unscaledTime - t0);
			rt.localRotation = Quaternion.Lerp (vfrom, vto, t);
			yield return null;
		}
		rt.localRotation = vto;
	}
}
