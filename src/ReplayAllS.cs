/*
 * Starts the ghost's replay of its recorded path when the race starts, and reloads the current
 * scene three seconds after the finish.
 */
using UnityEngine;

public class ReplayAllS : MonoBehaviour {

	public Transform Famtome;
	
	void OnEnable () {
		UIStart.S_Start+=StartReplay;
		UIArrivee.S_Stop+=StopReplay;
	}
	void OnDisable () {
		UIStart.S_Start-=StartReplay;
		UIArrivee.S_Stop-=StopReplay;
	}
	
	private void StartReplay(Collider c){
		replayS r=Famtome.GetComponent<replayS>();
		recordpositionS rp=Famtome.GetComponent<recordpositionS>();
		r.SetPath(rp.Path);
		r.Play();	
	}
	private void StopReplay(Collider c){
		// Invoke finds ReloadScene by its name, so renaming that method requires changing this
		// string too.
		Invoke("ReloadScene",3f);
	}
	private void Restart(Collider c){
	}
	
	void ReloadScene(){
		Application.LoadLevel(Application.loadedLevel);
	}
}
