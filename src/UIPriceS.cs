/*
 * Binds a shop button to UIGarageS methods named in the inspector. At start it fetches and shows
 * the price, and marks the item owned if it is flagged or saved in PlayerPrefs. On click it either
 * re-applies an owned item or tries to buy it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPriceS : MonoBehaviour {
	public UIGarageS garage;
	public string fonction_getprice;
	public string fonction_buy;
	public string fonction_set;
	public Text pricetext;
	public int price;
	public RectTransform buyedimage;
	
	public bool keepinteractable;
	public bool alreadybuyed;	//allows to wear a car wich has been already bought
	
	// Use this for initialization
	void Start () {
		System.Reflection.MethodInfo methodinfo = garage.GetType().GetMethod(fonction_getprice);
		// The named method must take no arguments and return an int, or this cast fails.
		price = (int)methodinfo.Invoke(garage, null);
		
		pricetext.text=price.ToString();
		if (alreadybuyed) PlayerPrefs.SetInt(transform.name+"_buyed",1);
		if (PlayerPrefs.HasKey(transform.name+"_buyed")){
			displayonoff(true);
			alreadybuyed=true;
		}
		else{
			displayonoff(false);
		}
	}
	public void buy(){
		// An owned item with no set method name falls through to the buy method again.
		if (alreadybuyed && fonction_set!=string.Empty){
			System.Reflection.MethodInfo methodinfo = garage.GetType().GetMethod(fonction_set);
			methodinfo.Invoke(garage, null);
		}
		else{
			System.Reflection.MethodInfo methodinfo = garage.GetType().GetMethod(fonction_buy);
			bool b= (bool)methodinfo.Invoke(garage, null);
			if (b){
				displayonoff(true);
				PlayerPrefs.SetInt(transform.name+"_buyed", 1);			//has been bought
				alreadybuyed=true;
			}
		}
	}
	public void displayonoff(bool b){
		if (b){
			if (!keepinteractable) GetComponent<CanvasGroup>().interactable=false;
			if (buyedimage!=null) buyedimage.gameObject.SetActive(true);
		}
		else{
			GetComponent<CanvasGroup>().interactable=true;
			if (buyedimage!=null) buyedimage.gameObject.SetActive(false);
		}
	}
}
