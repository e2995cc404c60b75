/*
 * Counts a Text down to zero, one step every wait unscaled seconds. Each step raises S_Comptage
 * with multiplicateur and plays an optional sound. When the count ends it starts the next counter
 * in the chain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIComptageS
    : MonoBehaviour
{
	public delegate void S_UIComptageS (int v);
	public static event S_UIComptageS S_Comptage;

	public Text tex;
	public int from;
	public int to;
	public int multiplicateur;
	public Text multTex;
	public AudioSource ass;
	public AudioClip ac;
	public float volume;
	public float wait = 0.5f;
	public UIComptageS nextcomptage;
	void Start ()
	{
		// Before counting starts, the display shows the full value.
		tex.text = to.ToString ();
		if (multTex != null) {
			multTex.text = multiplicateur.ToString ();
		}
	}
	public void Comptage ()
	{
		StartCoroutine ("icomptage");
	}
	IEnumerator icomptage ()
	{
		int c = from;
		// The range includes both ends: from 0 and to 3 give four steps, showing 3, 2, 1 and 0.
		while (c <= to) {
			float t = Time.unscaledTime;
			while (t + wait > Time.unscaledTime) {
				yield return null;
			}
			tex.text = (to - c).ToString ();
			if (S_Comptage != null) {
				S_Comptage (multiplicateur);
			}
			if (ass != null && ac != null) {
				ass.PlayOneShot (ac, volume);
			}
			c ++;
		}
		if (nextcomptage != null) {
			nextcomptage.Comptage ();
		}
	}
}
