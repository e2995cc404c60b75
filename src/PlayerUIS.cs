/*
 * Forwards UI values to the player's current vehicle: mass, wheel mass, suspension force and
 * spring, engine power and which axles drive. It also sets dynamic friction on a shared physics
 * material. Each call looks the component up on the vehicle again, so it follows a change of
 * vehicle.
 */
using UnityEngine;

public class PlayerUIS : MonoBehaviour {
	public PhysicMaterial PhysicMat;
	public PlayerS player;

	public void SetDynamicFriction(float f){
		PhysicMat.dynamicFriction=f;
	}

	public void SetMasse(float f){
		player.vehicule.GetComponent<vehiculeS>().SetMasse(f);
	}

	public void SetMasseRoue(float f){
		player.vehicule.GetComponent<vehiculeS>().SetMasseRoues(f);
	}

	// suspension
	public void SetMaxForceSuspension(float f){
		suspensionS s = player.vehicule.GetComponent<suspensionS>();
	
			// Set is called after the field is written, so it sees the new value.
			s.maxforce=f;
			s.Set();
	
	}

	public void SetSpringSuspension(float f){
		suspensionS s = player.vehicule.GetComponent<suspensionS>();

		s.spring=f;
		s.Set();
	}

	// forcemax (puissance moteur)
	public void SetPower(float f){
		player.vehicule.GetComponent<vehiculeS>().ForceMax=f;
	}

	public void SetTractionAvant(bool f){
		player.vehicule.GetComponent<vehiculeS>().TractionAvant=f;
	}

	public void SetTractionArriere(bool f){
		player.vehicule.GetComponent<vehiculeS>().TractionArriere=f;
	}



}
