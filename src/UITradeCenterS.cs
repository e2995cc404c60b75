/*
 * Runs the trade centre screen that StoreS opens. Opening it silences the mixer's VolumeExterieur
 * parameter, pauses time and picks one panel: welcome on the first visit, closed while storeclosed
 * is set, or else it stops the mission timer and shows either success or the mission brief.
 * VaccinMission starts a mission and closes the screen, and DisplayOff restores the volume and
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.EventSystems;

public class UITradeCenterS : MonoBehaviour {

	public RectTransform tradecenter;
	
	public RectTransform tradecenterclosed;
	
	public RectTransform tradecentermission;
	
	public RectTransform tradecenterwelldone;
	
	public RectTransform tradecenterreward;

	public RectTransform tradecenterwelcome;

	public PlayerZombieGameS pzg;
	
	public SaveLoadPreferencesS slp;
	
	private StoreS store;
	
	//Timer Mission
	
	public Text timetext;
	
	//Reward
	
	public UIRewardS rewardtext;

	public UITimerS timer;

	public float tempsrestant;

	public AudioMixer mastermixer;
	public float oldvolume;
	public delegate void S_UIVaccinMissionS(int v);
	public static event S_UIVaccinMissionS S_VaccinMission;
		
	public delegate void S_UIMissionSuccessS();
	public static event S_UIMissionSuccessS S_MissionSuccess;
	
	// Use this for initialization
	void Start () {
	}

	void OnEnable(){
		StoreS.S_Store+=DisplayOn;
	}
	
	void OnDisable(){
		StoreS.S_Store-=DisplayOn;
	}

	
	private void DisplayOn(StoreS s,bool b){
		if (b){
			// The current volume is kept so DisplayOff can restore it; -80 dB mutes the group.
			mastermixer.GetFloat("VolumeExterieur",out oldvolume);
			mastermixer.SetFloat("VolumeExterieur",-80f);
			
			PanelOff();
			tradecenter.gameObject.SetActive(true);
			store=s;
			RefreshTimeMissionStore();
			
			if (store.tutoriel){
				// Clearing the flag makes the welcome panel appear only once per store.
				store.tutoriel=false;
				tradecenterwelcome.gameObject.SetActive(true);
			}
			else if (store.storeclosed){
				tradecenterclosed.gameObject.SetActive(true);	
			}
			else{
				timer.StopTimer();
				tempsrestant=timer.GetTimer();
				timer.SetTimer(0f);

				// Success needs a nonzero vaccine count and a nonzero remaining time, both read
				// before the timer is reset.
				if (pzg.vaccins!=0 && tempsrestant!=0){
					tradecenterwelldone.gameObject.SetActive(true);
					if (S_MissionSuccess!=null) S_MissionSuccess();
				}
				else{
					tradecentermission.gameObject.SetActive(true);	
				}
				tradecenterclosed.gameObject.SetActive(false);
			}
			// A timeScale of 0 halts time-based updates while the panel is open.
			Time.timeScale=0f;
		}
	}
	
	private void PanelOff(){
		tradecenterclosed.gameObject.SetActive(false);
		tradecentermission.gameObject.SetActive(false);
		tradecenterwelldone.gameObject.SetActive(false);
		tradecenterwelcome.gameObject.SetActive(false);
		tradecenterreward.gameObject.SetActive(false);
	}
	public void DisplayOff(){
		store=null;
		tradecenter.gameObject.SetActive(false);
		Time.timeScale=1f;
		mastermixer.SetFloat("VolumeExterieur",oldvolume);
	}
	
	private void RefreshTimeMissionStore(){
		timetext.text="You have\n"+store.missiontime+" seconds.";
	}
	public void RefreshRewardStore(){
		rewardtext.zombie=pzg.zombiekilled;
		rewardtext.vaccins=pzg.vaccins;
		rewardtext.time=(int)tempsrestant;
		rewardtext.mult_zombie=store.zombieprice;
		rewardtext.mult_vaccins=store.vaccinprice;
		rewardtext.mult_time=store.timeprice;
		rewardtext.Set2();
	}
	public void SetRewardStore(){
		// Adds whatever reward rewardtext holds, then clears the zombie and vaccine counts; only
		// the money is saved.
		pzg.Setmoney(pzg.dollars+rewardtext.reward);
		pzg.Setzombie(0);
		pzg.Setvaccins(0);
		slp.SaveMoney();
	}
	public void VaccinMission(){
		if (store==null){
			print("Pas de store...");
			return;
		}
		if (S_VaccinMission!=null) S_VaccinMission(store.missionvaccin);
		store.storeclosed=true;
		store.porte.OpenDoor();
		// StartTimer must run before DisplayOff, which clears store and would leave missiontime
		// unreadable.
		StartTimer();
		DisplayOff();
	}
	public void StartTimer(){
		timer.SetTimer(store.missiontime);	
		timer.StartTimer();
	}
}
