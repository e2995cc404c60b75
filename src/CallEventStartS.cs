/*
 * On start, fires the value-changed event of an attached Slider or Toggle with its current value,
 * so its listeners match the initial state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CallEventStartS : MonoBehaviour {

	void Start () {

		Selectable v= GetComponent<Selectable>();

		if(v.GetType() == typeof(Slider)){
			Slider s=v as Slider;
			s.onValueChanged.Invoke(s.value);
		}

		if(v.GetType() == typeof(Toggle)){
			Toggle s=v as Toggle;
			s.onValueChanged.Invoke(s.isOn);
		}
	}
}
