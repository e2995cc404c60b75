/*
 * Holds the game state: zombies killed, dollars, vaccines and the last checkpoint. It updates that
 * state from gameplay events such as pickups, zombie deaths, attacks, the day/night cycle,
 * checkpoints, missions and timer ticks. Most changes play an optional sound and raise S_RefreshUI
 * with a key string that UI listeners filter on. Saved preferences load in Awake, and reaching a
 * checkpoint saves them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerZombieGameS : MonoBehaviour {

	public delegate void S_SRefreshUI (string s);
	public static event S_SRefreshUI S_RefreshUI;

	public PlayerS player;
	public DayLightS daylight;

	[Space(10)]
	public int zombiekilled;
	public int dollars;
	public int vaccins;
	private bool phareson;
	public Transform LastCheckpoint;
	public Transform LastLevel;



	[Space(10)]
	public AudioClip SoundBoiteAoutils;
	public AudioClip SoundArgent;
	public AudioClip SoundVaccins;
	public AudioClip SoundTik;
	private AudioSource audiosource;
	[Range(0,1)]
	public float volume;

	[Space(10)]
	public Toggle phares;

	static Dictionary<string, int> ch;

	/// <summary>
	/// For objects already in the scene, Awake runs before every Start, so the loaded dollars are
	/// set before Start-time readers such as the coin display.
	/// </summary>
	void Awake(){
		GetComponent<SaveLoadPreferencesS>().Load();
	}

	void Start(){
		audiosource= GetComponent<AudioSource>();
	}
	
	void OnEnable(){
		ZombieCollisionS.S_Dead+= ZombieKilled;
		DestroyOnCollisionS.S_Destroy+= VariousThings;
		AttackS.S_Zombie+= wrek_zombies;
		CycleJourNuitS.S_JourNuit += setday;
		CheckPointS.S_Checkpoint += checkpoint;
		UITradeCenterS.S_VaccinMission += vaccinmission;

		UITimerS.S_Timer += tik;

		}
	
	void OnDisable(){
		ZombieCollisionS.S_Dead -=ZombieKilled;
		DestroyOnCollisionS.S_Destroy-=VariousThings;
		AttackS.S_Zombie-= wrek_zombies;
		CycleJourNuitS.S_JourNuit -= setday;
		CheckPointS.S_Checkpoint -= checkpoint;
		UITradeCenterS.S_VaccinMission -= vaccinmission;
		UITimerS.S_Timer -= tik;

	}

	void ZombieKilled(Transform t,string s){
		if(s=="Zombie"){
			zombiekilled++;
			if(S_RefreshUI!= null){
				S_RefreshUI(s);
			}
		}
	}
	
	/// <summary>
	/// The toolbox repairs the vehicle, a vaccine kit adds 1, Coins adds 3 and CoinsBig adds 15;
	/// any other key is ignored.
	/// </summary>
	void VariousThings(Transform t, string s){
		switch(s)
		{
		case "BoiteAOutils":SetBoiteAOutil();break;
		case "TrousseVaccin":Setvaccins(vaccins+1);break;

		case "Coins":Setmoney(dollars+3);break;
		case "CoinsBig":Setmoney(dollars+15);break;


		default:
			break;
		}
	}

	public void SetBoiteAOutil(){
		player.vehicule.GetComponent<WreckS>().SetState(0);
		if(SoundBoiteAoutils != null){
			audiosource.PlayOneShot(SoundBoiteAoutils,volume);
		}
		if(S_RefreshUI!= null){
			S_RefreshUI("BoiteAOutils");
		}
	}

	/// <summary>
	/// The refresh key is always Coins, even for big coins; for example, 10 dollars plus a big coin
	/// sets 25 and sends Coins.
	/// </summary>
	public void Setmoney(int m){
		dollars=m;
		if(SoundArgent != null){
			audiosource.PlayOneShot(SoundArgent,volume);
		}
		if(S_RefreshUI!= null){
			S_RefreshUI("Coins");
		}
	}

	public void Setzombie(int z){
		zombiekilled=z;
		if(S_RefreshUI!= null){
			S_RefreshUI("Zombie");
		}
	}
	
	public void Setvaccins(int v){
		vaccins=v;
		if(SoundVaccins != null){
			audiosource.PlayOneShot(SoundVaccins,volume);
		}
		if(S_RefreshUI!= null){
			S_RefreshUI("TrousseVaccin");
		}
	}

	public void vaccinmission(int v){
		Setvaccins(vaccins + v);
	}

	/// <summary>
	/// Only the Attack key has an effect: value is added to the vehicle's wreck state, and the flag
	/// is ignored.
	/// </summary>
	void wrek_zombies(string s,bool b, float value){
	

			if(s=="Attack")
			{
				player.vehicule.GetComponent<WreckS>().AddState(value);
			}
	}

	/// <summary>
	/// The headlights turn on once d drops below 0.5 and off once it is back at 0.5 or above.
	/// phareson stops the switch from repeating on every call, and the UI toggle is set to match.
	/// </summary>
	void setday(float day,float d, float rising){
		daylight.SetDayNight(d);
				// allumage auto des phares le soir...
		if(d<0.5f){
			if(phareson==false){
				player.vehicule.GetComponent<PhareOnOffS>().Phares.enabled=true;
				phareson=true;
				phares.isOn=true;
			}
		}else{
			if(phareson){
				player.vehicule.GetComponent<PhareOnOffS>().Phares.enabled=false;
				phareson=false;
				phares.isOn=false;
			}
		}

	}

	/// <summary>
	/// LastLevel is stored before saving because Save builds the level prefab path from its name.
	/// </summary>
	void checkpoint(Transform level,Transform cp){
		LastCheckpoint=cp;
		LastLevel=level;


		GetComponent<SaveLoadPreferencesS>().Save();
	}

	void tik(float t){
		if(SoundTik != null){
			audiosource.PlayOneShot(SoundTik,volume);
		}
	}

	public void Setcartexture(Texture t){
		colorS col= player.vehicule.GetComponent<colorS>();
		col.material.mainTexture=t;
	}

	public void SetCarAngularVelocity(float av){
		player.vehicule.GetComponent<vehiculeS>().MaxAngularVelocity = av;
	}
}
