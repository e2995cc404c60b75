/*
 * Mirrors each WreckS damage value onto a slider, invoking m_MyEvent before the slider is updated.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UI_WreckS : MonoBehaviour {

	public Slider slider;
	
    [SerializeField]
    public UnityEvent m_MyEvent;
    
	// Use this for initialization
	void OnEnable(){
		WreckS.S_Wreck+=wreck_slider;
	}
	
	void OnDisable(){
		WreckS.S_Wreck-=wreck_slider;
	}
	
	void wreck_slider(float v){
        m_MyEvent.Invoke();
		slider.value=v;
	}
}
