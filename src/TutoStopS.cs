/*
 * Destroys the assigned object on enable and records in PlayerPrefs that the tutorial is finished.
 */
using UnityEngine;

public class TutoStopS
    : MonoBehaviour
{
	public GameObject todestroy;
	void OnEnable ()
	{
		Destroy (todestroy);
		PlayerPrefs.SetInt ("Tuto", 1);
	}
}
