/*
 * Shows an item as owned, by locking its CanvasGroup and showing an image, when its inspector flag
 * or a saved PlayerPrefs key named after the object says so.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class UIBuyedS : MonoBehaviour {
	public bool bbuyed;
	public RectTransform DisplayImage;

	// Use this for initialization
	void Start () {
		refresh();
	}	
	void refresh(){
		buyed(bbuyed);
		if (PlayerPrefs.HasKey(transform.name+"_buyed")){
			bbuyed=true;
			buyed(bbuyed);
		}
	}
	public void buyed(bool b){
		GetComponent<CanvasGroup>().interactable=!b;
		DisplayImage.gameObject.SetActive(b);

		// Passing false leaves any saved key in place.
		if (b) PlayerPrefs.SetInt(transform.name+"_buyed",1);
	}
}
