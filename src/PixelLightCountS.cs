/*
 * Applies the pixel light count lc only when passed true; false changes nothing.
 */
using UnityEngine;

public class PixelLightCountS : MonoBehaviour {

	public int lc;

	public void PixelLight(bool b){
		if(b)
			QualitySettings.pixelLightCount= lc;
	}
}
