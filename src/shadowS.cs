/*
 * Toggles the light between soft shadows and none; shadows start on.
 */
using UnityEngine;
using UnityEngine.UI;


public class shadowS : MonoBehaviour {

	public Light l;
	private bool s=true;
	// Use this for initialization
	void Start () {
		SetShadow(s);
	}
	public void ShadowOnOff(){
		s=!s;
		SetShadow(s);
	}
	private void SetShadow(bool b){
		if (!b) l.shadows=LightShadows.None;
		else l.shadows=LightShadows.Soft;
	}
	/// <summary>
	/// Unlike ShadowOnOff, this leaves s unchanged, so the next toggle flips the stored state
	/// rather than this one.
	/// </summary>
	public void Shadow(bool b){
		if (!b) l.shadows=LightShadows.None;
		else l.shadows=LightShadows.Soft;
	}
}
