/*
 * In Awake, deactivates the listed objects whenever a Tuto key exists in PlayerPrefs.
 */
using UnityEngine;

public class SpecialTutoLevelS : MonoBehaviour {

	public GameObject[] ToDisableOnTuto;
	void Awake () {
		if(PlayerPrefs.HasKey("Tuto"))
		{
			foreach(GameObject g in ToDisableOnTuto){
				g.SetActive(false);
			}
		}
	}
}
