/*
 * Shows the garage's colour change price in a text label at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIChangeColorS : MonoBehaviour {

	public UIGarageS garage;

	public Text changecolorprice_text;

	// Use this for initialization
	void Start () {
		changecolorprice_text.text=garage.changementcolorprice.ToString();
	}
}
