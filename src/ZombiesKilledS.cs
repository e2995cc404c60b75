/*
 * Shows the player's zombie kill count in this Text at start and on each Zombie refresh from
 * PlayerZombieGameS.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Events;

public class ZombiesKilledS : MonoBehaviour {

	private Text text;
	public PlayerZombieGameS player;
	
    [SerializeField]
    public UnityEvent m_MyEvent;
        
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

	void DisplayText(string s){
		if (s=="Zombie") StartCoroutine(DisplayText());
	}
		
	IEnumerator DisplayText(){
		m_MyEvent.Invoke();
        // Waiting one frame after m_MyEvent lets the count reflect changes made later in that
        // frame.
        yield return null;
		text.text=player.zombiekilled.ToString();
	}
}
