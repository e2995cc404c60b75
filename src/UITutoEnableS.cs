/*
 * Sets each listed object active, and each listed component enabled, to match Enable whenever this
 * object is enabled. Null entries are skipped.
 */
using UnityEngine;

public class UITutoEnableS
    : MonoBehaviour
{
	public bool Enable;
	public Transform[] ToEnableDisable;
	public MonoBehaviour[] MonoToEnableDisable;
	public bool onstart;
	void OnEnable ()
	{
		foreach (Transform t in ToEnableDisable) {
			if (t != null) {
				t.gameObject.SetActive (Enable);
			}
		}
		foreach (MonoBehaviour m in MonoToEnableDisable) {
			if (m != null) {
				m.enabled = Enable;
			}
		}
	}
	void Start ()
	{
		if (onstart) {
			// OnEnable has already run before Start, so this applies the same settings a second
			// time.
			OnEnable ();
		}
	}
}
