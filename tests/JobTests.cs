/*
 * Drives the example scene through text commands and checks each gameplay part by reading
 * component fields, UI text, Time and PlayerPrefs afterwards. Every test builds its own Game with
 * a fresh preferences file. It steps the scene with commands such as frames, call, enter, collide
 * and slide, then asserts on what Find and Get return. Timings assume 0.02 s per frame, the step
 * that the acceleration and FPS checks bear out, so 50 frames make one second. Tests that
 * subscribe to a static event remove their handler in a finally block, so it does not outlive that
 * Game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

namespace Tests {

	/// <summary>One short test for each part of the game, through the example's scene and commands.</summary>
	public class JobTests {

		[Fact]
		public void Drive_TiltSteersButtonsSpinAndBrake() {
			using Game g = new Game();
			g.Do("frames 1", "tilt 1 1 0", "frames 2");
			// |y| of the normalised reading is 0.707: (0.707 - 0.5) / 0.5 = 0.414, acos gives 65.53 degrees.
			Assert.Equal(65.53f, g.Get<vehiculeS>("Car").h, 2);
			// TiltImage turns by twice the angle the other way, -131.06 degrees, which eulerAngles
			// reports in the 0 to 360 range as 228.94.
			Assert.Equal(360f - 2 * 65.53f, g.Find("TiltImage").transform.eulerAngles.z, 1);
			g.Do("frames 1");
			// The front wheel RAVG takes the same 65.53 about y, but only after one more frame.
			Assert.Equal(65.53f, g.Find("RAVG").transform.eulerAngles.y, 2);

			g.Do("call Player BAvant true", "frames 10");
			float spin = g.Get<angularvelocityS>("RARG").AngularVelocity;
			// After 10 frames (0.2 s) of BAvant, a rear wheel is still below 20, while the front
			// wheel RAVG stays at 0.
			Assert.InRange(spin, 1f, 19f);
			Assert.Equal(0f, g.Get<angularvelocityS>("RAVG").AngularVelocity);
			g.Do("frames 60");
			// Seventy frames in all (1.4 s) bring RARD to 20 and hold it there.
			Assert.Equal(20f, g.Get<angularvelocityS>("RARD").AngularVelocity, 3);

			g.Do("call Player BFrein true", "frames 2");
			// BFrein puts all four wheel joints in Velocity drive mode and gives FeuxArrieres its
			// frein_allume material. Releasing it returns them to None and frein_eteint.
			foreach (string w in new[] { "RAVG", "RAVD", "RARG", "RARD" }) {
				Assert.Equal(JointDriveMode.Velocity, g.Get<ConfigurableJoint>(w).angularXDrive.mode);
			}
			Assert.Equal("frein_allume", g.Get<MeshRenderer>("FeuxArrieres").material.name);
			g.Do("call Player BFrein false", "frames 2");
			Assert.Equal(JointDriveMode.None, g.Get<ConfigurableJoint>("RARG").angularXDrive.mode);
			Assert.Equal("frein_eteint", g.Get<MeshRenderer>("FeuxArrieres").material.name);

			g.Do("call Player BFreinAMain true", "frames 2");
			// BFreinAMain sets the rear joint RARD to Velocity, while the front joint RAVD stays
			// None.
			Assert.Equal(JointDriveMode.Velocity, g.Get<ConfigurableJoint>("RARD").angularXDrive.mode);
			Assert.Equal(JointDriveMode.None, g.Get<ConfigurableJoint>("RAVD").angularXDrive.mode);

			// Reverse wins over forward when both are held.
			g.Do("call Player BFreinAMain false", "call Player BArriere true", "frames 100");
			// After 100 frames, the rear wheel sits at the same limit of 20, mirrored.
			Assert.Equal(-20f, g.Get<angularvelocityS>("RARG").AngularVelocity, 3);
		}

		[Fact]
		public void VehicleTuning_WidgetsSetTheCarAndTheirLabel() {
			using Game g = new Game();
			g.Do("frames 1");
			// CallEventStartS fired each widget's initial value.
			Assert.Equal("1000 kg", g.Text("LabelMasse"));
			// ForceMax holds 500 after that first frame; the slide to 900 below replaces it.
			Assert.Equal(500f, g.Get<vehiculeS>("Car").ForceMax);

			// Each slide or toggle takes effect within its own command, with no frame stepped:
			// masses, both yDrive values of every wheel joint, power, friction and the two
			// traction flags.
			g.Do("slide SliderMasse 1500", "slide SliderMasseRoue 35", "slide SliderSuspForce 80", "slide SliderSuspSpring 450",
				"slide SliderPower 900", "slide SliderFriction 0.25", "toggle ToggleAvant on", "toggle ToggleArriere off");
			Assert.Equal(1500f, g.Get<Rigidbody>("Car").mass);
			Assert.Equal(35f, g.Get<Rigidbody>("RARD").mass);
			foreach (string w in new[] { "RAVG", "RAVD", "RARG", "RARD" }) {
				Assert.Equal(450f, g.Get<ConfigurableJoint>(w).yDrive.positionSpring);
				Assert.Equal(80f, g.Get<ConfigurableJoint>(w).yDrive.maximumForce);
			}
			vehiculeS v = g.Get<vehiculeS>("Car");
			Assert.Equal(900f, v.ForceMax);
			Assert.True(v.TractionAvant);
			Assert.False(v.TractionArriere);
			// Friction is read back from the PhysicMat that PlayerUIS holds on Player.
			Assert.Equal(0.25f, g.Get<PlayerUIS>("Player").PhysicMat.dynamicFriction);
			// The labels keep their own formats: mass as an integer followed by " kg", friction as
			// the bare number.
			Assert.Equal("1500 kg", g.Text("LabelMasse"));
			Assert.Equal("0.25", g.Text("LabelFriction"));
		}

		[Fact]
		public void PhysicsSetup_SetsAndReadsTheBodies() {
			using Game g = new Game();
			g.Do("frames 5", "velocity Car 0 0 9", "frames 3");
			// 9 m/s gained over the three frames (0.06 s) that the reading waits.
			Assert.Equal(150f, g.Get<AccelerationS>("Car").AccelerationF, 2);
			Rigidbody rb = g.Get<Rigidbody>("Car");
			Assert.Equal(new Vector3(0f, -0.3f, 0f), rb.centerOfMass);
			Assert.Equal(3f, rb.maxDepenetrationVelocity);
			// inertiatensorS.tensor must equal the body's own inertiaTensor exactly.
			Assert.Equal(rb.inertiaTensor, g.Get<inertiatensorS>("Car").tensor);
			Assert.Equal(20f, g.Get<Rigidbody>("RAVG").maxAngularVelocity);

			g.Do("velocity Car 0 0 10", "frames 1");
			// 10 m/s times 3.6 gives the 36 shown, written as an integer followed by "Km/h" with
			// no space.
			Assert.Equal("36Km/h", g.Text("Speed"));
			Assert.True(g.Get<SphereCollider>("Car").enabled);
			Assert.False(g.Get<MeshCollider>("Car").enabled);
			DerapageS d = g.Get<DerapageS>("Car");
			// Moving straight along z leaves slide false and derape true; a purely sideways 3 m/s
			// along x flips both.
			Assert.False(d.slide);
			Assert.True(d.derape);
			g.Do("velocity Car 3 0 0", "frames 1");
			Assert.True(d.slide);
			Assert.False(d.derape);
		}

		[Fact]
		public void Sounds_AndEffectsOfTheCar() {
			using Game g = new Game();
			// 100 frames (2 s) are enough for the one-shot demarrage and then the looping moteur
			// to be logged.
			string start = g.Do("frames 100");
			Assert.Contains("MoteurSound plays demarrage once", start);
			Assert.Contains("MoteurSound plays moteur (loop)", start);
			g.Do("call Player BAvant true", "frames 25");
			// Emission is 40 after 25 frames with BAvant held, and falls back to 5 within two
			// frames of release.
			Assert.Equal(40f, g.Get<ParticleSystem>("Echappement").emissionRate);
			g.Do("call Player BAvant false", "frames 2");
			Assert.Equal(5f, g.Get<ParticleSystem>("Echappement").emissionRate);
			SoundRoueS engine = g.Get<SoundRoueS>("MoteurSound");
			// The sum of the two rear wheels is checked to lie between 10 and 39, inside the 0 to
			// 40 range that the mapping below uses.
			float spin = g.Get<angularvelocityS>("RARG").AngularVelocity + g.Get<angularvelocityS>("RARD").AngularVelocity;
			Assert.InRange(spin, 10f, 39f);
			// Pitch and volume go from their min to their max as the two rear wheels go from 0 to AngularMax 40.
			Assert.Equal(0.5f + spin / 40f * 1.5f, engine.Pitch, 3);
			// For example, a sum of 20 gives pitch 0.5 + 0.5 × 1.5 = 1.25 and volume 0.2 + 0.5 ×
			// 0.8 = 0.6.
			Assert.Equal(0.2f + spin / 40f * 0.8f, g.Get<AudioSource>("MoteurSound").volume, 3);

			g.Do("collide RARG Ground 0", "collide RARD Ground 0", "frames 1");
			// The two rear wheels on the ground, their sum divided by four, past MaxAngularVelocity 5: full pitch.
			Assert.Equal(2f, g.Get<AudioSource>("GravierSound").pitch);
			g.Do("velocity Car 0 0 10.5", "frames 1");
			// At 10.5 m/s, PoussiereFx ends the frame with maxParticles 20.
			Assert.Equal(20, g.Get<ParticleSystem>("PoussiereFx").maxParticles);

			// Raising the speed to 20 m/s makes CriSound play within five frames.
			Assert.Contains("CriSound plays cri", g.Do("velocity Car 0 0 20", "frames 5"));
			g.Do("call Player SetPhares true");
			Assert.True(g.Get<Light>("Phares").enabled);
			g.Do("call Car WreckS.SetState 0.75");
			ParticleSystem smoke = g.Get<ParticleSystem>("FumeeNoire");
			Assert.True(smoke.enableEmission);
			// A wreck state of 0.75 turns FumeeNoire's emission on, with a start colour alpha of
			// 0.5.
			Assert.Equal(0.5f, smoke.startColor.a, 3);
		}

		[Fact]
		public void Damage_BreaksExplodesAndFails() {
			using Game g = new Game();
			g.Do("frames 1", "collide Car Rocher 10", "frames 1");
			// A hit of 10 on Rocher adds 0.02, which WreckSlider mirrors, and spawns an Etincelles
			// clone.
			Assert.Equal(0.02f, g.Get<WreckS>("Car").WreckState, 4);
			Assert.Equal(0.02f, g.Get<UnityEngine.UI.Slider>("WreckSlider").value, 4);
			Assert.NotNull(g.Find("Etincelles(Clone)"));

			g.Do("collide PareChoc Rocher 20", "frames 1");
			// A hit of 20 gives PareChoc a Rigidbody of its own. After 250 more frames (5 s) it is
			// gone, and Runner.Find reports the missing object by throwing ArgumentException.
			Assert.NotNull(g.Get<Rigidbody>("PareChoc"));
			g.Do("frames 250");
			Assert.Throws<System.ArgumentException>(() => g.Find("PareChoc"));

			g.Do("move RAVG -0.8 0 1.2", "frames 1", "move RAVG -0.8 -0.3 1.2");
			// Moving RAVG 0.3 down between two moves adds 0.04, taking the state from 0.02 to
			// 0.06.
			Assert.Equal(0.06f, g.Get<WreckS>("Car").WreckState, 4);

			g.Do("turn Car 0 0 180", "frames 200");
			// 200 frames upside down add fifty steps of 0.002: 0.06 + 0.1 = 0.16.
			Assert.Equal(0.06f + 50 * 0.002f, g.Get<WreckS>("Car").WreckState, 3);

			g.Do("call Car WreckS.SetState 1", "frames 99");
			// At state 1, the explosion is present within 99 frames, but FailPanel appears only
			// two frames later, and time then stops.
			Assert.NotNull(g.Find("Explosion(Clone)"));
			Assert.False(g.Active("FailPanel"));
			g.Do("frames 2");
			Assert.True(g.Active("FailPanel"));
			Assert.Equal(0f, Time.timeScale);

			g.Do("call UIFail restart", "frames 1");
			// Restart puts timeScale back to 1, and the reloaded car starts at a wreck state of 0.
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(0f, g.Get<WreckS>("Car").WreckState);
			// The Mines trigger alone sets the state straight to 1 and explodes, with no frame
			// stepped.
			g.Do("enter Mines Car");
			Assert.Equal(1f, g.Get<WreckS>("Car").WreckState);
			Assert.NotNull(g.Find("Explosion(Clone)"));
		}

		[Fact]
		public void Pickups_RaiseTheCountersAFrameLater() {
			using Game g = new Game();
			g.Do("frames 2");
			string sound = g.Do("enter BigCoin1 Car");
			Assert.Contains("Player plays argent once", sound);
			// The pickup plays its sound and adds 15 dollars at once, but the Coins text still
			// reads 0 until the next frame.
			Assert.Equal(15, g.Get<PlayerZombieGameS>("Player").dollars);
			Assert.Equal("0", g.Text("Coins"));
			g.Do("frames 1");
			Assert.Equal("15", g.Text("Coins"));
			g.Do("enter Coin1 Car", "frames 1");
			// Coin1 adds 3 (15 + 3 = 18) and removes itself.
			Assert.Equal("18", g.Text("Coins"));
			Assert.Throws<System.ArgumentException>(() => g.Find("Coin1"));

			Assert.False(g.Active("VaccinImage"));
			// A vaccine raises Vaccins to 1 and shows VaccinImage on the next frame.
			g.Do("enter Vaccine1 Car", "frames 1");
			Assert.Equal("1", g.Text("Vaccins"));
			Assert.True(g.Active("VaccinImage"));

			// Toolbox1 resets WreckState from 0.5 to 0 within the enter command itself.
			g.Do("call Car WreckS.SetState 0.5", "enter Toolbox1 Car");
			Assert.Equal(0f, g.Get<WreckS>("Car").WreckState);
		}

		[Fact]
		public void Zombies_DieOnceAndAttackEachCycle() {
			using Game g = new Game();
			string idle = g.Do("frames 1");
			// At rest, Zombie1 loops zombie_grogne with its Animator Type at 1; switching to Walk
			// stops the audio.
			Assert.Contains("Zombie1 plays zombie_grogne (loop)", idle);
			Assert.Equal(1, g.Get<Animator>("Zombie1").GetInteger("Type"));
			g.Do("state Zombie1 Walk");
			Assert.False(g.Get<AudioSource>("Zombie1").isPlaying);

			string attack = g.Do("state Zombie1 Attack", "frames 60");
			Assert.Contains("Zombie1 plays zombie_attaque (loop)", attack);
			// Fires on the first update and when normalizedTime crosses 0.7.
			Assert.Equal(0.1f, g.Get<WreckS>("Car").WreckState, 4);

			// The two collisions, separated by part, count as one kill: zombiekilled is 1, and the
			// Zombies text reads 1 after a frame.
			g.Do("collide Car Zombie1 5", "part Car Zombie1", "collide Car Zombie1 5", "frames 1");
			Assert.Equal(1, g.Get<PlayerZombieGameS>("Player").zombiekilled);
			Assert.Equal("1", g.Text("Zombies"));
			// The dead zombie's Animator is off, and 60 more frames leave WreckState at 0.1.
			Assert.False(g.Get<Animator>("Zombie1").enabled);
			g.Do("frames 60");
			Assert.Equal(0.1f, g.Get<WreckS>("Car").WreckState, 4);
		}

		[Fact]
		public void Store_OpensTheMissionAndTheCountdown() {
			using Game g = new Game();
			// Entering Store2 at 5 m/s does not open the trade centre; it opens once the car
			// stands still, a frame later.
			g.Do("frames 1", "velocity Car 0 0 5", "enter Store2 Car", "frames 1");
			Assert.False(g.Active("TradeCenter"));
			g.Do("velocity Car 0 0 0", "frames 1");
			Assert.True(g.Active("TCMission"));
			Assert.Equal("You have\n30 seconds.", g.Text("TCTimeText"));
			// The mission screen stops time and sets VolumeExterieur on the mixer to -80.
			Assert.Equal(0f, Time.timeScale);
			AudioMixer mixer = g.Get<UITradeCenterS>("TradeCenterCtl").mastermixer;
			mixer.GetFloat("VolumeExterieur", out float muted);
			Assert.Equal(-80f, muted);

			// VaccinMission hands over one vaccine, closes Store2, makes Porte2 non-kinematic,
			// hides MinesPorte2 and the trade centre, restarts time and activates Kit1.
			g.Do("call TradeCenterCtl VaccinMission");
			Assert.Equal(1, g.Get<PlayerZombieGameS>("Player").vaccins);
			Assert.True(g.Get<StoreS>("Store2").storeclosed);
			Assert.False(g.Get<Rigidbody>("Porte2").isKinematic);
			Assert.False(g.Active("MinesPorte2"));
			Assert.False(g.Active("TradeCenter"));
			Assert.Equal(1f, Time.timeScale);
			Assert.True(g.Active("Kit1"));

			// 110 frames (2.2 s) give three tik sounds and leave 30 - 2.2 = 27.8, shown as 00:27
			// in white.
			string ticks = g.Do("frames 110");
			Assert.Equal(3, ticks.Split('\n').Count(l => l.Contains("plays tik")));
			Assert.Equal("00:27", g.Text("Timer"));
			Assert.Equal(Color.white, g.Get<UnityEngine.UI.Text>("Timer").color);
			// At 1110 frames (22.2 s), 7.8 s remain, shown as 00:07 and now red.
			g.Do("frames 1000");
			Assert.Equal("00:07", g.Text("Timer"));
			Assert.Equal(Color.red, g.Get<UnityEngine.UI.Text>("Timer").color);
			// At 1510 frames (30.2 s) the countdown has run out: TimeoutPanel shows and time
			// stops.
			g.Do("frames 400");
			Assert.True(g.Active("TimeoutPanel"));
			Assert.Equal(0f, Time.timeScale);
		}

		[Fact]
		public void Reward_CountsUpThenIsTaken() {
			using Game g = new Game();
			// The full run takes the mission, kills one zombie, waits 250 frames and delivers at
			// Store3, which shows TCWellDone.
			g.Do("frames 1", "enter Store2 Car", "frames 1", "call TradeCenterCtl VaccinMission",
				"collide Car Zombie1 10", "frames 250", "enter Store3 Car", "frames 1");
			Assert.True(g.Active("TCWellDone"));
			g.Do("call TCReward OnOff true", "call TradeCenterCtl RefreshRewardStore");
			UIRewardS r = g.Get<UIRewardS>("TCReward");
			// 1 kill x 10 + 1 vaccine x 20 + 24 whole seconds x 1.
			Assert.Equal(54, r.reward);
			g.Do("frames 20");
			// 20 frames into the count, nego is true and the zombie line reads 1x10; by 220 frames
			// the count is over with a total of 54.
			Assert.True(r.nego);
			Assert.Equal("1x10", g.Text("RewardZombies"));
			g.Do("frames 200");
			Assert.False(r.nego);
			Assert.Equal("54", g.Text("RewardTotal"));

			r.success_proba = 1f;
			// With success_proba forced to 1, negociate adds 10, taking the reward from 54 to 64.
			g.Do("call TCReward negociate", "frames 100");
			Assert.Equal(64, r.reward);
			Assert.Equal("64", g.Text("RewardTotal"));
			// SetRewardStore pays the reward into dollars and the argent preference, and clears
			// the kill and vaccine counts.
			g.Do("call TradeCenterCtl SetRewardStore");
			PlayerZombieGameS p = g.Get<PlayerZombieGameS>("Player");
			Assert.Equal(64, p.dollars);
			Assert.Equal(0, p.zombiekilled);
			Assert.Equal(0, p.vaccins);
			Assert.Equal(64, PlayerPrefs.GetInt("argent"));

			// The count-down lines: 5 then 3, x10 then x20, one tick every 0.1 s of real time, each tick sending its multiplier.
			int sent = 0;
			UIComptageS.S_UIComptageS count = m => sent += m;
			// S_Comptage is static, so the handler is removed in finally; otherwise it would keep
			// adding to sent during later runs.
			UIComptageS.S_Comptage += count;
			try {
				Assert.Equal("5", g.Text("ComptageZombies"));
				Assert.Equal("10", g.Text("ComptageZombiesMult"));
				g.Do("call ComptageZombies Comptage", "frames 40");
				Assert.Equal("0", g.Text("ComptageZombies"));
				// Counting 5 down to 0 takes six ticks, each sending 10.
				Assert.Equal(60, sent);
				g.Do("frames 40");
				Assert.Equal("0", g.Text("ComptageVaccins"));
				// Six ticks of 10 plus four ticks of 20: 60 + 80 = 140.
				Assert.Equal(6 * 10 + 4 * 20, sent);
			} finally {
				UIComptageS.S_Comptage -= count;
			}

			// Stop shows the final value at once, and the count it ended writes no more.
			g.Do("call RewardTotal UIIncrement", "frames 3", "call RewardTotal Stop", "frames 2");
			Assert.Equal("64", g.Text("RewardTotal"));
		}

		[Fact]
		public void Garage_BuysWithMoney() {
			using Game g = new Game();
			g.Do("frames 1");
			// Before any purchase the prices read 2000 and 100; the original colour counts as
			// bought and ItemRose does not.
			Assert.Equal("2000", g.Text("ItemMegaTurboPrice"));
			Assert.Equal("100", g.Text("ColorPrice"));
			Assert.True(g.Active("ItemOriginaleBuyed"));
			Assert.False(g.Active("ItemRoseBuyed"));

			g.Do("call Player Setmoney 2700", "call ItemBleu buy", "call ItemTurbo buy");
			// 2700 - 2100 = 600 spent, of which 100 is the colour, so ItemTurbo cost 500; it
			// raises MaxAngularVelocity to 40.
			Assert.Equal(2100, g.Get<PlayerZombieGameS>("Player").dollars);
			Assert.Equal("t_bleu", g.Get<colorS>("Car").material.mainTexture.name);
			Assert.Equal(40f, g.Get<vehiculeS>("Car").MaxAngularVelocity);
			Assert.True(g.Active("ItemBleuBuyed"));
			// The blue purchase is stored as ItemBleu_buyed = 1.
			Assert.Equal(1, PlayerPrefs.GetInt("ItemBleu_buyed"));

			// Buying the original colour, already owned, applies its texture and charges nothing.
			g.Do("call ItemOriginale buy");
			Assert.Equal("t_originale", g.Get<colorS>("Car").material.mainTexture.name);
			Assert.Equal(2100, g.Get<PlayerZombieGameS>("Player").dollars);

			// Repair sets WreckState back to 0 and costs 10, taking dollars from 2100 to 2090.
			g.Do("call Car WreckS.SetState 0.5", "call ItemRepair buy");
			Assert.Equal(0f, g.Get<WreckS>("Car").WreckState);
			Assert.Equal(2090, g.Get<PlayerZombieGameS>("Player").dollars);

			// buyed true marks ItemRose as bought and makes it non-interactable; the mark survives
			// the reload below.
			g.Do("call ItemRose buyed true");
			Assert.True(g.Active("ItemRoseBuyed"));
			Assert.False(g.Get<CanvasGroup>("ItemRose").interactable);
			g.Do("call UITimeout restart", "frames 2");
			Assert.True(g.Active("ItemRoseBuyed"));
		}

		[Fact]
		public void SaveLoad_CheckpointRestoresOnTheNextLoad() {
			using Game g = new Game();
			// 700 - 600 leaves 100 after the red car and the simple turbo. CheckPoint1 saves that
			// sum with the level and vehicle name, and activates AntiRetour1.
			g.Do("frames 1", "call Player Setmoney 700", "call GarageCtl buyvoiturerouge", "call GarageCtl buysimpleturbo", "enter CheckPoint1 Car");
			Assert.True(g.Active("AntiRetour1"));
			Assert.Equal("Level1", PlayerPrefs.GetString("level"));
			Assert.Equal("Car", PlayerPrefs.GetString("vehicle"));
			Assert.Equal(100, PlayerPrefs.GetInt("argent"));

			// The reload drops the changes made after the checkpoint (no turbo, money 5) and
			// brings back the saved turbo, colour and money. PlayerS.vehicule points at an active
			// Car, while the scene holds two objects of that name.
			g.Do("call GarageCtl setnoturbo", "call Player Setmoney 5", "call UIFail restart", "frames 1");
			Transform car = g.Get<PlayerS>("Player").vehicule;
			Assert.Equal("Car", car.name);
			Assert.True(car.gameObject.activeInHierarchy);
			Assert.Equal(2, Host.Scene.Count(o => o.name == "Car"));
			Assert.Equal(40f, car.GetComponent<vehiculeS>().MaxAngularVelocity);
			Assert.Equal("t_rouge", car.GetComponent<colorS>().material.mainTexture.name);
			Assert.Equal(100, g.Get<PlayerZombieGameS>("Player").dollars);

			g.Do("call Player DeletePreferences");
			// DeletePreferences removes the saved level key.
			Assert.False(PlayerPrefs.HasKey("level"));
		}

		[Fact]
		public void DayNight_MovesTheSunAndSwitchesTheHeadlights() {
			using Game g = new Game();
			g.Do("frames 300");
			// Day 0.3 of a cycle: the day value is (cos(0.6 pi) + 1) / 2.
			float d = 0.5f * (Mathf.Cos(0.3f * 2f * Mathf.PI) + 1f);
			// 300 frames are 0.3 of a cycle, so a cycle is 1000 frames (20 s). With d = 0.345,
			// ambient is 0.2 + 0.8 × 0.345 = 0.476 and the tint alpha is 0.0345.
			Assert.Equal(d, g.Get<DayLightS>("Sun").Day, 2);
			Assert.Equal(Mathf.Lerp(0.2f, 1f, d), RenderSettings.ambientIntensity, 2);
			Assert.Equal(0.1f * d, g.Get<DayLightS>("Sun").ParticleMaterial.GetColor("_TintColor").a, 3);
			Assert.True(g.Get<Light>("Phares").enabled);
			Assert.True(g.Get<UnityEngine.UI.Toggle>("TogglePhares").isOn);
			// The sun turns backwards by 0.3 × 360 = 108 degrees, read back as 252.
			Assert.Equal(360f - 0.3f * 360f, g.Find("SoleilLune").transform.eulerAngles.z, 0);

			// At 900 frames, 0.9 of a cycle, d = (cos(1.8 pi) + 1) / 2 = 0.905 and the headlights
			// are off. DayText reads Day 0 until the cycle ends, and Day 1 at 1100 frames.
			g.Do("frames 600");
			Assert.False(g.Get<Light>("Phares").enabled);
			Assert.Equal("Day 0", g.Text("DayText"));
			g.Do("frames 200");
			Assert.Equal("Day 1", g.Text("DayText"));
		}

		[Fact]
		public void EndlessRoad_PlacesNeighboursAndDropsUnused() {
			using Game g = new Game();
			g.Do("frames 1", "enter Level1 Car", "frames 1");
			// Entering Level1 places Level2 1000 ahead and Level3 1000 behind.
			Assert.Equal(1000f, g.Find("Level2").transform.position.z);
			Assert.Equal(-1000f, g.Find("Level3").transform.position.z);
			g.Do("enter Level2 Car", "leave Level1 Car", "frames 1");
			// Entering Level2 and leaving Level1 moves the single Level3 to 2000, ahead of Level2,
			// while Level1 is still active.
			Assert.Equal(2000f, g.Find("Level3").transform.position.z);
			Assert.Equal(1, Host.Scene.Count(o => o.name == "Level3"));
			Assert.True(g.Active("Level1"));
		}

		[Fact]
		public void Spawning_ObjectsVehicleAndDriver() {
			using Game g = new Game();
			g.Do("frames 1");
			// On the first frame, the driver is spawned as a child of Car at local position (-0.4,
			// 0.3, 0).
			Assert.Equal(new Vector3(-0.4f, 0.3f, 0f), g.Find("Conducteur(Clone)").transform.localPosition);
			Assert.Equal("Car", g.Find("Conducteur(Clone)").transform.parent.name);

			g.Do("velocity Car 0 0 1", "enter Spawner Car", "frames 200");
			// No Caisse appears while the car moves, even over 200 frames; once the car stops, one
			// spawns under World at height 0.5.
			Assert.DoesNotContain(Host.Scene, o => o.name == "Caisse(Clone)");
			g.Do("velocity Car 0 0 0", "frames 2");
			GameObject box = g.Find("Caisse(Clone)");
			Assert.Equal("World", box.transform.parent.name);
			Assert.Equal(0.5f, box.transform.position.y);

			g.Do("turn Car 0 90 0", "call VehicleSpawner Instanciate", "frames 1");
			Vector3 car = g.Find("Car").transform.position;
			// delta (3, 0, 5) in the car's axes: right is world -z, forward world +x.
			Assert.Equal(0f, (car + new Vector3(5f, 0f, -3f) - g.Find("Car(Clone)").transform.position).magnitude, 4);
		}

		[Fact]
		public void SlowMotion_SlowsTimeThenRestoresIt() {
			using Game g = new Game();
			Transform camera = null;
			SlowMotionS.S_SlowMotion listener = t => camera = t;
			// S_Camera is static, so the finally block removes the listener and it does not
			// outlive this Game.
			SlowMotionS.S_Camera += listener;
			try {
				g.Do("frames 1", "velocity Car 0 0 10", "enter SlowMo Car", "frames 1");
				// Entering SlowMo at 10 m/s sets timeScale to 0.2 and fixedDeltaTime to 0.02 × 0.2
				// = 0.004. It also sends the CamPos transform and removes Fleche.
				Assert.Equal(0.2f, Time.timeScale);
				Assert.Equal(0.004f, Time.fixedDeltaTime, 5);
				Assert.Equal("CamPos", camera.name);
				Assert.Throws<System.ArgumentException>(() => g.Find("Fleche"));
				g.Do("frames 140");
				// Time is still slow after 140 frames and back to 1 by 160, when the event sends
				// null.
				Assert.Equal(0.2f, Time.timeScale);
				g.Do("frames 20");
				Assert.Equal(1f, Time.timeScale);
				Assert.Null(camera);
			} finally {
				SlowMotionS.S_Camera -= listener;
			}
		}

		[Fact]
		public void Tutorial_PagesFollowTheGameAndEndForGood() {
			using Game g = new Game();
			g.Do("frames 1", "enter TutoPickup Car", "frames 1");
			// TutoPickup opens Page1 and hides Settings, and ButtonGarage carries no EventTrigger.
			Assert.True(g.Active("Page1"));
			Assert.False(g.Active("Settings"));
			Assert.Null(g.Find("ButtonGarage").GetComponent<UnityEngine.EventSystems.EventTrigger>());
			// Page1 stays up for 149 frames and gives way to Page2 by 151, about 3 s.
			g.Do("frames 148");
			Assert.True(g.Active("Page1"));
			g.Do("frames 2");
			Assert.True(g.Active("Page2"));
			// Store2 opens Page3 and the mission opens Page4. The delivery at Store3 destroys Tuto
			// and stores Tuto = 1.
			g.Do("enter Store2 Car", "frames 1");
			Assert.True(g.Active("Page3"));
			g.Do("call TradeCenterCtl VaccinMission");
			Assert.True(g.Active("Page4"));
			g.Do("enter Store3 Car", "frames 1");
			Assert.Throws<System.ArgumentException>(() => g.Find("Tuto"));
			Assert.Equal(1, PlayerPrefs.GetInt("Tuto"));

			// With that preference set, a reload leaves Tuto and TutoPickup inactive.
			g.Do("call UIFail restart", "frames 1");
			Assert.False(g.Active("Tuto"));
			Assert.False(g.Active("TutoPickup"));
		}

		[Fact]
		public void Ghost_RecordsAndReplaysThenReloads() {
			using Game g = new Game();
			g.Do("frames 1", "velocity Car 0 0 10", "enter StartLine Car", "frames 25");
			Assert.Equal(20f, g.Find("Ghost").transform.position.z, 1);
			g.Do("frames 50");
			Assert.Equal(1f, g.Find("Ghost").transform.position.x, 1);
			g.Do("enter FinishLine Car");
			recordpositionS rec = g.Get<recordpositionS>("Car");
			// FinishLine stops the recording with n = 17 and points spaced 1 apart in z.
			Assert.False(rec.Recording);
			Assert.Equal(17, rec.n);
			Assert.Equal(1f, rec.Path[1].pos.z - rec.Path[0].pos.z, 3);
			// The Car keeps the same recordpositionS for 149 frames; by 151 the scene has reloaded
			// and holds a new one.
			g.Do("frames 149");
			Assert.Same(rec, g.Get<recordpositionS>("Car"));
			g.Do("frames 2");
			Assert.NotSame(rec, g.Get<recordpositionS>("Car"));
		}

		[Fact]
		public void UIEffects_RunWhilePausedAndStop() {
			using Game g = new Game();
			// Pausing sets timeScale to 0; the six effects start afterwards and still move over
			// the 50 frames.
			g.Do("frames 1", "call PausePanel OnOff true");
			Assert.Equal(0f, Time.timeScale);
			g.Do("call FlecheClignote UIEffect", "call BoutonGrow UIEffect", "call BandeauMove UIEffect", "call RoueRotate UIEffect",
				"call BoutonEffet UIEffect", "call NotEnoughCoinsText UIEffect", "frames 50");
			Assert.Equal(0.5f, g.Get<UnityEngine.UI.Image>("FlecheClignote").color.a, 2);
			Assert.Equal(20f, g.Get<RectTransform>("BandeauMove").anchoredPosition.x, 1);
			Assert.InRange(g.Find("RoueRotate").transform.eulerAngles.z, 16f, 19f);
			Assert.InRange(g.Find("BoutonGrow").transform.localScale.x, 0.85f, 0.95f);
			Assert.InRange(g.Find("BoutonEffet").transform.localScale.x, 0.85f, 0.95f);
			Assert.Equal(5f, g.Find("NotEnoughCoinsText").transform.position.magnitude, 3);

			Vector3 effet = g.Find("BoutonEffet").transform.localScale;
			// Stop and a disabled UIEffectS end the running effect: a frame later nothing has moved again.
			g.Do("call FlecheClignote Stop", "call BoutonGrow Stop", "call BandeauMove Stop", "call RoueRotate Stop", "call NotEnoughCoinsText Stop",
				"call BoutonEffet UIEffectS.set_enabled off", "frames 1");
			Assert.Equal(effet, g.Find("BoutonEffet").transform.localScale);
			Assert.Equal(1f, g.Get<UnityEngine.UI.Image>("FlecheClignote").color.a);
			Assert.Equal(Vector3.one, g.Find("BoutonGrow").transform.localScale);
			Assert.Equal(0f, g.Get<RectTransform>("BandeauMove").anchoredPosition.x);
			Assert.Equal(0f, g.Find("RoueRotate").transform.eulerAngles.z);
			Assert.Equal(Vector3.zero, g.Find("NotEnoughCoinsText").transform.position);

			// A move that does not loop ends back at its start, in the canvas's own coordinates.
			g.Do("move Canvas 400 240 0", "call BandeauMove UIEffect", "frames 260");
			Assert.Equal(new Vector2(0f, 0f), g.Get<RectTransform>("BandeauMove").anchoredPosition);
		}

		[Fact]
		public void Graphics_SettingsAndFps() {
			using Game g = new Game();
			g.Do("frames 30");
			// At 0.02 s per frame the counter shows 50.00 FPS in green. The defaults are one pixel
			// light and soft sun shadows.
			Assert.Equal("50.00 FPS", g.Text("FPS"));
			Assert.Equal(Color.green, g.Get<UnityEngine.UI.Text>("FPS").color);
			Assert.Equal(1, QualitySettings.pixelLightCount);
			Assert.Equal(LightShadows.Soft, g.Get<Light>("Sun").shadows);

			// Each toggle takes effect within its command: no sun shadows, four pixel lights, the
			// Mobile/Diffuse shader on the car, and the FPS text hidden.
			g.Do("toggle ToggleShadow off", "toggle ToggleLights4 on", "toggle ToggleShader1 on", "toggle ToggleFPS off");
			Assert.Equal(LightShadows.None, g.Get<Light>("Sun").shadows);
			Assert.Equal(4, QualitySettings.pixelLightCount);
			Assert.Equal("Mobile/Diffuse", g.Get<colorS>("Car").material.shader.name);
			Assert.False(g.Active("FPS"));
		}

		[Fact]
		public void PauseAndRestart() {
			using Game g = new Game();
			// OnOff true and false on PausePanel stop and resume time.
			g.Do("frames 1", "call PausePanel OnOff true");
			Assert.Equal(0f, Time.timeScale);
			g.Do("call PausePanel OnOff false");
			Assert.Equal(1f, Time.timeScale);

			// Cancel leaves time stopped. Restart reloads the scene, so PlayerS is a new instance,
			// and time runs again.
			g.Do("call RestartDialog OnOff true", "call RestartDialog cancel", "frames 1");
			Assert.Equal(0f, Time.timeScale);
			PlayerS before = g.Get<PlayerS>("Player");
			g.Do("call RestartDialog restart", "frames 1");
			Assert.NotSame(before, g.Get<PlayerS>("Player"));
			Assert.Equal(1f, Time.timeScale);

			g.Do("enter Store1 Car", "frames 1");
			Assert.Equal(0f, Time.timeScale);
			AudioMixer mixer = g.Get<UITradeCenterS>("TradeCenterCtl").mastermixer;
			// Store1 stops time through the trade centre, and UITimeout restart brings it back
			// within two frames.
			g.Do("call UITimeout restart", "frames 2");
			Assert.Equal(1f, Time.timeScale);
			// The open trade centre muted the mixer; the reloaded scene's DisplayOff sets it back.
			mixer.GetFloat("VolumeExterieur", out float back);
			Assert.Equal(0f, back);
			// After the reload the trade centre is hidden and Store1 is active again.
			Assert.False(g.Active("TradeCenter"));
			Assert.True(g.Active("Store1"));
		}

		[Fact]
		public void TriggerZone_ShowsItsPackWhileInsideThenDestroysIt() {
			using Game g = new Game();
			// PackZombie1 is forced on before the first frame; the zone turns it off, shows it
			// while the car is inside, and hides the pack when the car leaves.
			g.Find("PackZombie1").SetActive(true);
			g.Do("frames 1");
			Assert.False(g.Active("PackZombie1"));
			g.Do("enter ZombiePackZone Car", "frames 1");
			Assert.True(g.Active("PackZombie1"));
			g.Do("leave ZombiePackZone Car", "frames 1");
			Assert.False(g.Active("PackZombie3"));
			// AutoDestroyT is 20 s: still there just before, gone after.
			g.Do("frames 990");
			// Counting from the leave, 991 frames are 19.82 s and 1011 frames are 20.22 s, one on
			// each side of 20 s.
			Assert.NotNull(g.Find("PackZombie2"));
			g.Do("frames 20");
			Assert.DoesNotContain(Host.Scene, o => o.name.StartsWith("PackZombie"));
		}
	}
}
