/*
 * Shows the player's dollar count in a Text. It refreshes at start and again each time the shared
 * UI-refresh event carries a coin key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class CoinS : MonoBehaviour {

	private Text text;
	public PlayerZombieGameS player;

	[SerializeField]
	public UnityEvent m_MyEvent;

	void Start () {
		text= GetComponent<Text>();
		StartCoroutine(DisplayText());
	}
	
	void OnEnable(){
		PlayerZombieGameS.S_RefreshUI += DisplayText;

	}
	
	void OnDisable(){
		PlayerZombieGameS.S_RefreshUI -= DisplayText;
	}

	void DisplayText(string s){
		if(s=="Coins" || s=="CoinsBig"){
			StartCoroutine(DisplayText());
		}
	}

	IEnumerator DisplayText(){
		
		m_MyEvent.Invoke();
		// The configured event is invoked first, and dollars is read only after one frame has
		// passed.
		yield return null;
		text.text= player.dollars.ToString();
	}
	
}
