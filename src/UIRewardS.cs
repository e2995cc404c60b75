/*
 * Shows the reward at the end of a run. Set2 works out the reward from weighted counts and plays
 * four counters one after another. After that, negociate lets the player try to raise it. The nego
 * flag blocks negotiation while a counter runs, and one failed attempt sets fedup and leaves the
 * reward at zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIRewardS
    : MonoBehaviour
{
	public Text txt;
	public int zombie;
	public int vaccins;
	public int time;

	public UIIncrementS zombiekilled_increment;
	public UIIncrementS vaccins_increment;
	public UIIncrementS timesaved_increment;
	public UIIncrementS reward_increment;

	public int reward;
	public Text bulletext;
	public bool fedup;
	public bool nego;
	public float success_proba = 0.5f;
	public float negociation_percent = 0.2f;

	public int mult_zombie;
	public int mult_vaccins;
	public int mult_time;

	public void Set2 ()
	{
		bulletext.text = "Here is\nyour reward\n...";
		int z = zombie * mult_zombie;
		int v = vaccins * mult_vaccins;
		int t = time * mult_time;
		// For example, 5 zombies at 10, 2 vaccines at 50 and 30 time at 1 give 50 + 100 + 30 =
		// 180.
		reward = z + v + t;

		zombiekilled_increment.incrementfrom = 0;
		vaccins_increment.incrementfrom = 0;
		timesaved_increment.incrementfrom = 0;
		reward_increment.incrementfrom = 0;
		
		zombiekilled_increment.incrementto = zombie;
		vaccins_increment.incrementto = vaccins;
		timesaved_increment.incrementto = time;
		reward_increment.incrementto = reward;
		
		zombiekilled_increment.addstring = "x" + mult_zombie.ToString ();
		vaccins_increment.addstring = "x" + mult_vaccins.ToString ();
		timesaved_increment.addstring = "x" + mult_time.ToString ();
		reward_increment.addstring = string.Empty;
		// Each counter's range and suffix must be set before counting starts.
		StartCoroutine (comptage ());
	}
	IEnumerator comptage ()
	{
		nego = true;
		// Each counter runs as a coroutine of this object and is awaited, so they play in order.
		yield return StartCoroutine (zombiekilled_increment.IIncrement ());
		yield return StartCoroutine (vaccins_increment.IIncrement ());
		yield return StartCoroutine (timesaved_increment.IIncrement ());
		yield return StartCoroutine (reward_increment.IIncrement ());
		nego = false;
	}
	public void negociate ()
	{
		// Ignored while any counter is running.
		if (nego) {
			return;
		}
		if (fedup) {
			bulletext.text = "I'm fed up\n 0";
			return;
		}
		// Random.value lies between 0 and 1, so success_proba 0.5 gives about even odds.
		if (Random.value < success_proba) {
			// With reward 180 and 0.2, 180 + 36 gives 216; the int cast drops any fraction.
			int newreward = reward + (int)(reward * negociation_percent);
			bulletext.text = "Hmmm...\nOk, 20%";
			StartCoroutine (negoce (reward, newreward));


			// Stored at once, so a later attempt builds on the raised value.
			reward = newreward;
			
		} else {
			reward = 0;
			bulletext.text = "I'm fed up\n 0";
			StartCoroutine (negoce (0, 0));
			
			// Once set, later calls only repeat the fed-up text.
			fedup = true;
		}
	}
	IEnumerator negoce (int from, int to)
	{
		nego = true;
		StopCoroutine (reward_increment.IIncrement ());
		reward_increment.incrementfrom = from;
		reward_increment.incrementto = to;
		yield return StartCoroutine (reward_increment.IIncrement ());
		nego = false;
	}
}
