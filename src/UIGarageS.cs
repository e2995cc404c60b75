/*
 * Holds the garage purchase actions and prices. Each buy method checks pzg's dollars against a
 * price, deducts it, applies the item through pzg and saves through slp. When money is short, it
 * locks the garage panel, shows the not-enough-coins panel and returns false. Set methods apply an
 * item at no charge and always return true. UIPriceS calls the parameterless bool and int members
 * by name through reflection.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGarageS : MonoBehaviour {
	
	public PlayerZombieGameS pzg;
	
	public SaveLoadPreferencesS slp;

	public RectTransform notenoughcoins;
	public RectTransform garage;
	public Texture t_originale, t_verte, t_rose, t_rouge, t_bleu;
	public float noturbo_value, turbo_value , megaturbo_value;
	public int repairprice=10;
	public int changementcolorprice=100;
	public int turboprice=500;
	public int megaturboprice=2000;
	public void Start(){
		notenoughcoins.gameObject.SetActive(false);
	}
	public bool buyrepaircar(){
		// The check is inclusive: with 10 dollars and a price of 10, the repair goes through and
		// leaves 0.
		if (pzg.dollars>=repairprice){
			pzg.Setmoney(pzg.dollars-repairprice);
			pzg.SetBoiteAOutil();
			slp.SaveMoney();
			return true;
		}
		garage.GetComponent<CanvasGroup>().interactable=false;
		notenoughcoins.gameObject.SetActive(true);
		return false;
	}
	public bool buyvoiturebleu(){
		return buycolor(t_bleu);
	}
	public bool buyvoiturerose(){
		return buycolor(t_rose);
	}
	public bool buyvoiturerouge(){
		return buycolor(t_rouge);
	}
	public bool buyvoitureverte(){
		return buycolor(t_verte);
	}
	public bool buyvoitureoriginale(){
		return buycolor(t_originale);
	}

	public bool setvoiturebleu(){
		return setcolor(t_bleu);
	}
	public bool setvoiturerose(){
		return setcolor(t_rose);
	}
	public bool setvoiturerouge(){
		return setcolor(t_rouge);
	}
	public bool setvoitureverte(){
		return setcolor(t_verte);
	}
	public bool setvoitureoriginale(){
		return setcolor(t_originale);
	}
	
	/// <summary>
	/// Every colour costs changementcolorprice; the texture is applied before the money and the
	/// texture are saved.
	/// </summary>
	public bool buycolor(Texture t){
		if (pzg.dollars>=changementcolorprice){
			pzg.Setmoney(pzg.dollars-changementcolorprice);
			setcolor(t);
			slp.SaveMoney();
			slp.SaveTexture();

			return true;
		}
		garage.GetComponent<CanvasGroup>().interactable=false;
		notenoughcoins.gameObject.SetActive(true);
		return false;
	}
	public bool setcolor(Texture t){
		pzg.Setcartexture(t);
		return true;
	}
	public bool buynoturbo(){
		return buyturbo(noturbo_value);
	}
	public bool buysimpleturbo(){
		return buyturbo(turbo_value);
	}
	public bool buymegaturbo(){
		return buyturbo(megaturbo_value, megaturboprice);
	}	
	public bool setnoturbo(){
		return setturbo(noturbo_value);
	}
	public bool setsimpleturbo(){
		return setturbo(turbo_value);
	}
	public bool setmegaturbo(){
		return setturbo(megaturbo_value);
	}

	/// <summary>
	/// The no-turbo and simple turbo levels are charged turboprice, the megaturbo megaturboprice.
	/// Money and angular velocity are saved after it is applied.
	/// </summary>
	public bool buyturbo(float angularvelocity){
		return buyturbo(angularvelocity, turboprice);
	}
	/// <summary>
	/// Example: buying the megaturbo at 2000 with 2000 dollars leaves 0, applies the angular
	/// velocity and saves both values.
	/// </summary>
	public bool buyturbo(float angularvelocity, int price){
		if (pzg.dollars>=price){
			pzg.Setmoney(pzg.dollars-price);
			setturbo(angularvelocity);
			slp.SaveMoney();
			slp.SaveAngularVelocity();

			return true;
		}
		garage.GetComponent<CanvasGroup>().interactable=false;
		notenoughcoins.gameObject.SetActive(true);
		return false;
	}
	/// <summary>
	/// Passes the value straight to pzg with no charge; both purchases and the re-equipping of
	/// owned items use it.
	/// </summary>
	public bool setturbo(float t){
		pzg.SetCarAngularVelocity(t);
		return true;
	}

	/// <summary>
	/// These getters serve UIPriceS, which unboxes the returned value as an int.
	/// </summary>
	public int GetTurboPrice(){
		return turboprice;
	}
	public int GetMegaTurboPrice(){
		return megaturboprice;
	}
	public int GetRepairPrice(){
		return repairprice;
	}
	public int GetColorPrice(){
		return changementcolorprice;
	}
}
