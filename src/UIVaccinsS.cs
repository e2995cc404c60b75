/*
 * Shows the player's vaccine count in this Text at start and on each TrousseVaccin refresh from
 * PlayerZombieGameS.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class UIVaccinsS : MonoBehaviour {

	private Text text;
	public PlayerZombieGameS player;
	public UnityEvent MyEvent;
	
	// Use this for initialization
	void Start () {
		text= GetComponent<Text>();		
		StartCoroutine(DisplayText());
	}
	
	void OnEnable(){
		PlayerZombieGameS.S_RefreshUI+=DisplayText;
	}
	
	void OnDisable(){
		PlayerZombieGameS.S_RefreshUI-=DisplayText;
	}

	/// <summary>
	/// This string overload is the event handler; it starts the coroutine overload of the same
	/// name.
	/// </summary>
	void DisplayText(string s){
		if (s=="TrousseVaccin") StartCoroutine(DisplayText());
	}
		
	IEnumerator DisplayText(){
		MyEvent.Invoke();
		// Waiting one frame after MyEvent lets the text pick up changes made later in that frame.
		yield return null;
		text.text= player.vaccins.ToString();
	}
}
