/*
 * Writes a value into a Text with NBDecimale decimals plus a suffix; with 2 decimals the format
 * becomes {0:F2}.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SliderTextS : MonoBehaviour {

	public Text t;
	public int NBDecimale = 2;
	public string string_add = string.Empty;

	public void ChangeValue(float f){

		string s = string.Format("{0:F"+NBDecimale+"}", f);
		t.text= s + string_add;

	}
}
