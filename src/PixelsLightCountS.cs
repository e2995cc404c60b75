/*
 * Sets the global pixel light count to pixelslight once at start.
 */
using UnityEngine;

public class PixelsLightCountS : MonoBehaviour {

	public int pixelslight=1;
	void Start () {
		QualitySettings.pixelLightCount=pixelslight;
	}
	
}
