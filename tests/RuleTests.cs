/*
 * Checks the edge rules of the example through the same Game commands. These cover which colliders
 * count, repeated and capped hits, and thresholds of speed, time and money. They also cover which
 * panel the trade centre chooses, how the reward bargain ends, and how the timer, the save and the
 * road handle unusual cases. Each test again starts from its own Game and preferences file.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests {

	/// <summary>The rules, branches and error paths those parts rest on, related cases together.</summary>
	public class RuleTests {

		[Fact]
		public void CollidersOffTheLayerDoNothing() {
			using Game g = new Game();
			// Every trigger and hit here comes from Rocher rather than from Car or a wheel, and
			// none of them counts: no money, kill, damage, Fleche removal, recording or Caisse.
			g.Do("frames 1", "velocity Rocher 0 0 10", "enter Coin1 Rocher", "collide Zombie1 Rocher 20", "enter Mines Rocher",
				"enter SlowMo Rocher", "enter StartLine Rocher", "enter Spawner Rocher", "frames 200");
			Assert.Equal(0, g.Get<PlayerZombieGameS>("Player").dollars);
			Assert.True(g.Active("Coin1"));
			Assert.Equal(0, g.Get<PlayerZombieGameS>("Player").zombiekilled);
			Assert.Equal(0f, g.Get<WreckS>("Car").WreckState);
			Assert.True(g.Active("Fleche"));
			Assert.False(g.Get<recordpositionS>("Car").Recording);
			Assert.DoesNotContain(Host.Scene, o => o.name == "Caisse(Clone)");

			// The store keeps the car's body, not the rock's, and a still rock alone opens nothing.
			g.Do("velocity Rocher 0 0 0", "velocity Car 0 0 5", "enter Store2 Car", "enter Store2 Rocher", "frames 1",
				"leave Store2 Car", "velocity Car 0 0 0", "frames 1");
			Assert.False(g.Active("TradeCenter"));
		}

		[Fact]
		public void Pickup_TwoContactsInOneFrameCountOnce() {
			using Game g = new Game();
			// Car and its wheel RAVG both enter Coin1 before the frame runs, yet the 3 dollars are
			// added once.
			g.Do("frames 1", "enter Coin1 Car", "enter Coin1 RAVG", "frames 1");
			Assert.Equal(3, g.Get<PlayerZombieGameS>("Player").dollars);
		}

		[Fact]
		public void Wreck_CapsEachHitSparksOffZombiesAndBreaksOnce() {
			using Game g = new Game();
			WreckS w = g.Get<WreckS>("Car");
			// A hit of 7 adds nothing but still makes sparks. A hit of 50, after part, adds 0.02,
			// the same as the hit of 10 in Damage_BreaksExplodesAndFails.
			g.Do("frames 1", "collide Car Rocher 7");
			Assert.Equal(0f, w.WreckState);
			Assert.NotNull(g.Find("Etincelles(Clone)"));
			g.Do("part Car Rocher", "collide Car Rocher 50");
			Assert.Equal(0.02f, w.WreckState, 4);
			g.Do("frames 60");
			Assert.DoesNotContain(Host.Scene, o => o.name == "Etincelles(Clone)");
			// The earlier sparks are gone after 60 frames. A zombie hit of 9 adds 0.02 but makes
			// no new sparks.
			g.Do("collide Car Zombie1 9");
			Assert.Equal(0.04f, w.WreckState, 4);
			Assert.DoesNotContain(Host.Scene, o => o.name == "Etincelles(Clone)");

			// Setting 1, adding 0.5 and setting 1 again keeps the state at 1 with a single
			// explosion.
			g.Do("call Car WreckS.SetState 1", "call Car WreckS.AddState 0.5", "call Car WreckS.SetState 1");
			Assert.Equal(1f, w.WreckState);
			Assert.Single(Host.Scene, o => o.name == "Explosion(Clone)");
		}

		[Fact]
		public void Overturned_OnlyStillAndUpsideDownLongEnough() {
			using Game g = new Game();
			// Upside down but moving at 2 m/s for 200 frames adds nothing, unlike the 0.1 in
			// Damage_BreaksExplodesAndFails.
			g.Do("frames 1", "turn Car 0 0 180", "velocity Car 0 0 2", "frames 200");
			Assert.Equal(0f, g.Get<WreckS>("Car").WreckState);
			// 100 still frames upside down, then 200 upright, also add nothing and leave surledos
			// false.
			g.Do("velocity Car 0 0 0", "frames 100", "turn Car 0 0 0", "frames 200");
			Assert.False(g.Get<SurLeDosS>("Car").surledos);
			Assert.Equal(0f, g.Get<WreckS>("Car").WreckState);
		}

		[Fact]
		public void Input_FlipFlapZeroReadingAndInputDisabled() {
			using Game g = new Game();
			ButtonFlipFlapS ff = g.Get<ButtonFlipFlapS>("FlipFlapPhares");
			// Pressing Phares sets ff and lights Phares; a release followed by a new press turns
			// both off.
			g.Do("frames 1", "press Phares", "frames 5");
			Assert.True(ff.ff);
			Assert.True(g.Get<Light>("Phares").enabled);
			g.Do("release Phares", "frames 1", "press Phares", "frames 1");
			Assert.False(ff.ff);
			Assert.False(g.Get<Light>("Phares").enabled);

			// A left tilt gives the mirrored -65.53 on PlayerS, and a zero reading leaves that
			// value in place.
			g.Do("tilt -1 1 0", "frames 2");
			Assert.Equal(-65.53f, g.Get<PlayerS>("Player").h, 2);
			g.Do("tilt 0 0 0", "frames 2");
			Assert.Equal(-65.53f, g.Get<PlayerS>("Player").h, 2);

			// With InputEnabled false, the tilt and BAvant reach neither vehiculeS.h nor the rear
			// wheel's spin, and RAVG's drive is in Velocity mode.
			g.Get<PlayerS>("Player").InputEnabled = false;
			g.Do("tilt -1 1 0", "call Player BAvant true", "frames 10");
			Assert.Equal(0f, g.Get<vehiculeS>("Car").h);
			Assert.Equal(0f, g.Get<angularvelocityS>("RARG").AngularVelocity);
			Assert.Equal(JointDriveMode.Velocity, g.Get<ConfigurableJoint>("RAVG").angularXDrive.mode);
		}

		[Fact]
		public void TradeCentre_ChoosesItsPanel() {
			using Game g = new Game();
			// Store1 opens TCWelcome, reports tutoriel false and goes inactive itself; Store4
			// opens TCClosed instead.
			g.Do("frames 1", "enter Store1 Car", "frames 1");
			Assert.True(g.Active("TCWelcome"));
			Assert.False(g.Get<StoreS>("Store1").tutoriel);
			Assert.False(g.Active("Store1"));
			g.Do("call TradeCenterCtl DisplayOff", "enter Store4 Car", "frames 1");
			Assert.True(g.Active("TCClosed"));
			Assert.False(g.Active("TCWelcome"));
			// Vaccines held but no countdown running: a new mission, not a delivery.
			g.Do("call TradeCenterCtl DisplayOff", "call Player Setvaccins 2", "enter Store2 Car", "frames 1");
			Assert.True(g.Active("TCMission"));
			Assert.False(g.Active("TCWellDone"));
			g.Do("call TradeCenterCtl DisplayOff");
			// Outside a store, VaccinMission prints its message, which has no error prefix, so Do
			// does not fail. It hands over no vaccine.
			Assert.Contains("Pas de store...", g.Do("call TradeCenterCtl VaccinMission"));
			Assert.Equal(2, g.Get<PlayerZombieGameS>("Player").vaccins);
		}

		[Fact]
		public void Reward_BargainOnlyWhenCountedAndFedUpForGood() {
			using Game g = new Game();
			g.Do("frames 1", "enter Store2 Car", "frames 1", "call TradeCenterCtl VaccinMission", "frames 50",
				"enter Store3 Car", "frames 1", "call TCReward OnOff true", "call TradeCenterCtl RefreshRewardStore");
			UIRewardS r = g.Get<UIRewardS>("TCReward");
			// One vaccine at 20 plus 28 whole seconds, with no kills: the delivery comes a little
			// over 1 s into the 30 s countdown.
			Assert.Equal(20 + 28, r.reward);
			r.success_proba = 1f;
			// negociate while the reward is still being counted changes nothing, even with
			// success_proba at 1.
			g.Do("call TCReward negociate");
			Assert.Equal(48, r.reward);
			g.Do("frames 300");

			r.success_proba = 0f;
			// A failed bargain drops the reward to 0 and sets fedup; after that, even a sure
			// bargain leaves 0.
			g.Do("call TCReward negociate");
			Assert.Equal(0, r.reward);
			Assert.True(r.fedup);
			r.success_proba = 1f;
			g.Do("frames 10", "call TCReward negociate");
			Assert.Equal(0, r.reward);
			Assert.Equal("I'm fed up\n 0", g.Text("Bulle"));
		}

		[Fact]
		public void Garage_RefusesWhenMoneyIsShort() {
			using Game g = new Game();
			// 1999 is one short of the 2000 MegaTurbo: buymegaturbo returns false, nothing
			// changes, the garage goes non-interactable and NotEnoughCoins shows.
			g.Do("frames 1", "call Player Setmoney 1999");
			string said = g.Do("call GarageCtl buymegaturbo", "call ItemMegaTurbo buy");
			Assert.Contains("UIGarageS.buymegaturbo returned False", said);
			Assert.Equal(1999, g.Get<PlayerZombieGameS>("Player").dollars);
			Assert.Equal(20f, g.Get<vehiculeS>("Car").MaxAngularVelocity);
			Assert.False(g.Active("ItemMegaTurboBuyed"));
			Assert.False(g.Get<CanvasGroup>("Garage").interactable);
			Assert.True(g.Active("NotEnoughCoins"));

			// With exactly 2000 the purchase goes through, leaving 0, and MaxAngularVelocity 80 is
			// stored as angularv.
			g.Do("call Player Setmoney 2000", "call ItemMegaTurbo buy");
			Assert.Equal(0, g.Get<PlayerZombieGameS>("Player").dollars);
			Assert.Equal(80f, g.Get<vehiculeS>("Car").MaxAngularVelocity);
			Assert.Equal(80f, PlayerPrefs.GetFloat("angularv"));
			// With 0 dollars left, repair and the red car both return false, and the original
			// texture stays.
			foreach (string buy in new[] { "buyrepaircar", "buyvoiturerouge" }) {
				Assert.Contains("returned False", g.Do("call GarageCtl " + buy));
			}
			Assert.Equal("t_originale", g.Get<colorS>("Car").material.mainTexture.name);
		}

		[Fact]
		public void Timer_HidesAtZeroAndWarnsAgainEachCountdown() {
			using Game g = new Game();
			UnityEngine.UI.Text t = g.Get<UnityEngine.UI.Text>("Timer");
			// 11 s minus 60 frames (1.2 s) leaves 9.8 s, already red; in the store countdown,
			// 00:07 was red and 00:27 white.
			g.Do("frames 1", "call Timer SetTimer 11", "call Timer StartTimer", "frames 60");
			Assert.Equal(Color.red, t.color);
			// Stopping and setting 0 hides the text. A fresh countdown of 11 starts white again
			// and turns red by 60 frames.
			g.Do("call Timer StopTimer", "call Timer SetTimer 0");
			Assert.False(t.enabled);
			g.Do("call Timer SetTimer 11", "call Timer StartTimer", "frames 10");
			Assert.Equal(Color.white, t.color);
			g.Do("frames 50");
			Assert.Equal(Color.red, t.color);
		}

		[Fact]
		public void Save_SkipsNamesWithNoPrefab() {
			using Game g = new Game();
			g.Do("frames 1");
			// Renamed to Voiture, the car matches no prefab: the checkpoint prints its message and
			// saves the level and money, but no vehicle key.
			g.Find("Car").name = "Voiture";
			g.Do("call Player Setmoney 42");
			Assert.Contains("Pas trouvé le vehicule...", g.Do("enter CheckPoint1 Voiture"));
			Assert.Equal("Level1", PlayerPrefs.GetString("level"));
			Assert.False(PlayerPrefs.HasKey("vehicle"));
			Assert.Equal(42, PlayerPrefs.GetInt("argent"));
			// The reload then starts from 0 dollars, with the scene's own single Car.
			g.Do("call UIFail restart", "frames 1");
			Assert.Equal(0, g.Get<PlayerZombieGameS>("Player").dollars);
			Assert.Single(Host.Scene, o => o.name == "Car");
		}

		[Fact]
		public void Road_KeepsChunksStillInUse() {
			using Game g = new Game();
			// Level2 is entered and left within one frame while the car is still in Level1, so
			// both stay active.
			g.Do("frames 1", "enter Level1 Car", "enter Level2 Car", "leave Level2 Car", "frames 1");
			Assert.True(g.Active("Level1"));
			Assert.True(g.Active("Level2"));
			// The Level3 ahead of Level2 is gone; the one behind Level1 stays.
			Assert.Equal(-1000f, Host.Scene.Single(o => o.name == "Level3").transform.position.z);
			// Leaving Level1 as well drops every Level chunk.
			g.Do("leave Level1 Car", "frames 1");
			Assert.DoesNotContain(Host.Scene, o => o.name.StartsWith("Level"));
		}

		[Fact]
		public void SlowMotion_OnlyFastAndHeadingItsWay() {
			using Game g = new Game();
			// At 4 m/s, SlowMo leaves time at 1. At 10 m/s but turned 180 degrees it still does,
			// and Fleche stays.
			g.Do("frames 1", "velocity Car 0 0 4", "enter SlowMo Car", "frames 1", "leave SlowMo Car");
			Assert.Equal(1f, Time.timeScale);
			g.Do("velocity Car 0 0 10", "turn Car 0 180 0", "enter SlowMo Car", "frames 1");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(g.Active("Fleche"));
		}
	}
}
